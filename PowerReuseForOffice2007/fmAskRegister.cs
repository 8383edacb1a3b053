using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// The licence prompt of an unregistered copy: it tells the days of evaluation left that the caller passes.
    /// Continue answers Yes (go on unregistered) and is offered only while days of evaluation are left; Activate
    /// answers OK (enter a product key), Cancel answers Cancel.
    /// </summary>
    public class fmAskRegister : Office2007Form
    {
        private LabelX lbDays;
        private ButtonX btnContinue;
        private ButtonX btnActivate;
        private ButtonX btnCancel;

        public fmAskRegister()
        {
            this.lbDays = new LabelX();
            this.btnContinue = new ButtonX();
            this.btnActivate = new ButtonX();
            this.btnCancel = new ButtonX();
            this.lbDays.Location = new Point(12, 12);
            this.lbDays.Size = new Size(366, 60);
            this.lbDays.Name = "lbDays";
            this.btnContinue.Location = new Point(60, 84);
            this.btnContinue.Size = new Size(100, 25);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Text = "&Continue";
            this.btnContinue.DialogResult = DialogResult.Yes;
            this.btnActivate.Location = new Point(168, 84);
            this.btnActivate.Size = new Size(100, 25);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Text = "&Activate...";
            this.btnActivate.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(276, 84);
            this.btnCancel.Size = new Size(100, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnContinue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(390, 121);
            this.Controls.AddRange(new Control[] { this.lbDays, this.btnContinue, this.btnActivate, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "fmAskRegister";
            this.Text = DataStruct.Strings.ConstVariablesStr.ProductTitle;
            SetExpiryDays(0);
        }

        /// <summary>Shows the days of evaluation left; with none left, Continue is not offered.</summary>
        public void SetExpiryDays(int ExpiryDays)
        {
            this.btnContinue.Visible = ExpiryDays > 0;
            this.AcceptButton = ExpiryDays > 0 ? this.btnContinue : this.btnActivate;
            this.lbDays.Text = "This copy of " + DataStruct.Strings.ConstVariablesStr.ProductName + " is not activated.\n"
                + Math.Max(ExpiryDays, 0) + " day(s) of evaluation left.";
        }
    }
}
