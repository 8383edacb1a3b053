using System;
using System.Windows.Forms;
using DataStruct;
using DataStruct.Strings;
using DevComponents.DotNetBar;
using PRApplicationlib;

namespace DataControlUtility
{
    /// <summary>
    /// The properties of a content library item or a field: its data, and its summary, which OK saves
    /// through the service. ResultNode is CurrentNode with the saved summary.
    /// </summary>
    public partial class PropertiesForm : Office2007Form
    {
        public string DataLocation = "";
        public ItemDataInfo ItemDataIn = null;
        public string Summary = "";
        public PRTreenode CurrentNode = null;
        public PRTreenode ResultNode = null;

        public PropertiesForm()
        {
            InitializeComponent();
        }

        private void PropertiesForm_Load(object sender, EventArgs e)
        {
            if (ItemDataIn != null)
            {
                // The resource text holds the placeholders of name, location, created, modified and author.
                lbInfo.Text = string.Format(lbInfo.Text, ItemDataIn.DataName, DataLocation, ItemDataIn.CreatedTime,
                    ItemDataIn.LastModifyTime, ItemDataIn.Author);
            }
            TxtSummary.Text = Summary;
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            Sdop.OperateMode = ShareDataOperatorMode.EditItemSummary;
            Sdop.CurrentNode = CurrentNode;
            Sdop.CurrentItemDataInfo = ItemDataIn;
            Sdop.NewSummary = TxtSummary.Text;
            ActionStruct Acs = new ActionStruct();
            // The field manager's tree holds the project's fields; every other tree is the content library.
            TreeNode Root = CurrentNode;
            while (Root != null && Root.Parent != null) Root = Root.Parent;
            Acs.ActionID = Root != null && Root.Text == MsgBoxStr._FM_RootNodeTxt ? ActionID.DataAccess_Operate : ActionID.CONTENT_LIBRARY;
            Acs.ActionState = State.Request;
            Acs.ParameterData = Sdop;
            new PRService().ParseService(ref Acs);
            if (Acs.ActionState == State.Success)
            {
                CurrentNode.Summary = Sdop.NewSummary;
                ResultNode = CurrentNode;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._CL_Error_AddSummaryFailed, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
