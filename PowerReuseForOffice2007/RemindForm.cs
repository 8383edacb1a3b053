/*
 * Builds a small fixed-size notice dialog entirely in code, with a message label, a check box and
 * an OK button whose texts come from DataStruct.Strings. A caller shows the dialog and afterwards
 * reads IsShowSaveDDmess, which reports the check box state inverted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// Tells once that the project's documents were saved after a field changed; "do not display again" turns
    /// the notice off (IsShowSaveDDmess).
    /// </summary>
    public class RemindForm : Office2007Form
    {
        private LabelX lbBody;
        private CheckBoxX chbNoMore;
        private ButtonX btnOK;

        public RemindForm()
        {
            this.lbBody = new LabelX();
            this.chbNoMore = new CheckBoxX();
            this.btnOK = new ButtonX();
            this.lbBody.Location = new Point(12, 12);
            this.lbBody.Size = new Size(276, 40);
            this.lbBody.Text = DataStruct.Strings.MsgBoxStr._PR_RemindBody;
            this.chbNoMore.Location = new Point(12, 58);
            this.chbNoMore.Size = new Size(180, 24);
            this.chbNoMore.Text = DataStruct.Strings.MsgBoxStr._PR_RemindCheckBox;
            this.btnOK.Location = new Point(212, 58);
            this.btnOK.Size = new Size(76, 25);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            // One button serves as both accept and cancel, so Enter, Escape and the button all
            // close the dialog with DialogResult.OK.
            this.AcceptButton = this.CancelButton = this.btnOK;
            this.ClientSize = new Size(300, 94);
            this.Controls.AddRange(new Control[] { this.lbBody, this.chbNoMore, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            // With Manual placement the form opens wherever Location points, and this constructor
            // never sets Location.
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "RemindForm";
            this.Text = DataStruct.Strings.ConstVariablesStr.ProductName;
        }

        public bool IsShowSaveDDmess
        {
            // True unless the box is ticked, and it reads the live check box, so it gives the
            // user's choice once the dialog has closed.
            get { return !chbNoMore.Checked; }
        }
    }
}
