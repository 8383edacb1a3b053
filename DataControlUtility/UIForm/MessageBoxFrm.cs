/*
 * Modal information dialog: Show puts the text into the label and blocks in ShowDialog until the
 * OK button sets the dialog result, which closes the form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DataControlUtility.UIForm
{
    public partial class MessageBoxFrm : Office2007Form
    {
        public MessageBoxFrm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }



        private void MessageBoxFrm_Load(object sender, EventArgs e)
        {
           
        }


        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="txt"></param>
        public void Show(string txt)
        {
            labelX1.Text = txt;
            ShowDialog();
        }

        /// <summary>
        /// Clicking the message text passes a fixed web address to the system's default handler.
        /// </summary>
        private void labelX1_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.microsoft.com/downloads/");
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

    }
}
