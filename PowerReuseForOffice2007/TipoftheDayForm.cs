/*
 * Builds a fixed Tip of the Day dialog whose text is picked once, in the constructor, from a
 * static table of six tooltip strings. The choice depends only on today's day of the year, so
 * every opening on the same day shows the same tip. The caller reads or sets the startup choice
 * through IsShowTipForm, which maps straight onto the checkbox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// Tip of the day: one tip per day from the tooltip texts of the main window's commands, and the choice of
    /// showing the tips at start (IsShowTipForm).
    /// </summary>
    public class TipoftheDayForm : Office2007Form
    {
        private LabelX lbTip;
        private CheckBoxX chbShow;
        private ButtonX btnClose;
        /// <summary>
        /// DayOfYear runs from 1 to 366 and is read when the form is created, so a form left open
        /// past midnight keeps the previous day's tip.
        /// </summary>
        private int TipIndex = DateTime.Today.DayOfYear;

        private static readonly string[] Tips = new string[] {
            DataStruct.Strings.MsgBoxStr._PR_SupTooltip_LibraryNewFoderBody,
            DataStruct.Strings.MsgBoxStr._PR_SupTooltip_LibraryInsert2DocBody,
            DataStruct.Strings.MsgBoxStr._PR_SupTooltip_LibraryInsert2FoderBody,
            DataStruct.Strings.MsgBoxStr._PR_SupTooltip_DataNewFoderBody,
            DataStruct.Strings.MsgBoxStr._PR_SupTooltip_DataInsert2FoderBody,
            DataStruct.Strings.MsgBoxStr._PR_SupTooltip_DataInsert2DocBody };

        public TipoftheDayForm()
        {
            this.lbTip = new LabelX();
            this.chbShow = new CheckBoxX();
            this.btnClose = new ButtonX();
            this.lbTip.Location = new Point(12, 12);
            this.lbTip.Size = new Size(376, 90);
            this.lbTip.Name = "lbTip";
            this.chbShow.Location = new Point(12, 112);
            this.chbShow.Size = new Size(180, 24);
            this.chbShow.Name = "chbShow";
            this.chbShow.Text = "Show tips at startup";
            this.btnClose.Location = new Point(300, 112);
            this.btnClose.Size = new Size(88, 25);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = DialogResult.OK;
            // One button acts for both Enter and Escape, and its DialogResult OK closes the dialog
            // either way.
            this.AcceptButton = this.CancelButton = this.btnClose;
            this.ClientSize = new Size(400, 148);
            this.Controls.AddRange(new Control[] { this.lbTip, this.chbShow, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "TipoftheDayForm";
            this.Text = "Tip of the Day";
            ShowTip();
        }

        /// <summary>
        /// The value lives only in the checkbox, so there is no separate field to keep in step, and
        /// the box starts unchecked unless the caller sets it.
        /// </summary>
        public bool IsShowTipForm
        {
            get { return chbShow.Checked; }
            set { chbShow.Checked = value; }
        }

        private void ShowTip()
        {
            // The modulo keeps the index inside the table. For example, day 45 gives 45 % 6 = 3,
            // the fourth tip, and day 1 gives index 1, the second.
            lbTip.Text = Tips[TipIndex % Tips.Length];
        }
    }
}
