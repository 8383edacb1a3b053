/*
 * Builds a small borderless-style tool window that stays on top, sits near the lower-right corner
 * of the primary screen's working area and shows an icon, the first line of the update-available
 * message and two buttons. The owner is kept only when it is a PowerReuseForm. Update closes the
 * notice and then invokes that form's updateHandler, while Later only closes the notice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// The notice, in the corner of the screen, that a newer version is available; "Update" runs the main
    /// window's update (its updateHandler), "Later" closes the notice.
    /// </summary>
    public class AlertAskForUpdate : Form
    {
        private PowerReuseForm Owner_PR;
        private LabelX lbBody;
        private ButtonX btnUpdate;
        private ButtonX btnLater;

        public AlertAskForUpdate(Form owner)
        {
            // The cast yields null for any other Form, and then Update only closes the notice.
            Owner_PR = owner as PowerReuseForm;
            this.lbBody = new LabelX();
            this.btnUpdate = new ButtonX();
            this.btnLater = new ButtonX();
            this.lbBody.Location = new Point(56, 10);
            this.lbBody.Size = new Size(230, 40);
            // Only the text before the first newline is shown; a message without a newline is
            // shown whole.
            this.lbBody.Text = DataStruct.Strings.MsgBoxStr.UpdatesAvailableMsg.Split('\n')[0];
            this.btnUpdate.Location = new Point(126, 58);
            this.btnUpdate.Size = new Size(76, 25);
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new EventHandler(btnUpdate_Click);
            this.btnLater.Location = new Point(208, 58);
            this.btnLater.Size = new Size(76, 25);
            this.btnLater.Text = "Later";
            this.btnLater.Click += delegate { Close(); };
            this.ClientSize = new Size(296, 94);
            this.Controls.AddRange(new Control[] { new PictureBox { Image = Properties.Resources.AlertHot, Location = new Point(10, 10), Size = new Size(40, 40), SizeMode = PictureBoxSizeMode.Zoom }, this.lbBody, this.btnUpdate, this.btnLater });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            Rectangle Area = Screen.PrimaryScreen.WorkingArea;
            // The offsets of 310 and 130 are larger than the 296x94 client size, leaving room for
            // the frame and title bar; for example, a 1920x1040 working area places the window at
            // (1610, 910).
            this.Location = new Point(Area.Right - 310, Area.Bottom - 130);
            this.Name = "AlertAskForUpdate";
            this.Text = DataStruct.Strings.MsgBoxStr.InformationTitleMsg;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Closing first keeps this top-most notice out of the way of the handler's own message
            // boxes. The null EventArgs selects the handler's silent path, which skips its "latest
            // version" and error boxes.
            Close();
            if (Owner_PR != null && Owner_PR.updateHandler != null)
                Owner_PR.updateHandler(Owner_PR, null);
        }
    }
}
