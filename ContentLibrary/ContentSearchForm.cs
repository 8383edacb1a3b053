/*
 * Runs a keyword search of the content library and lists the items that hold it. The keyword is
 * checked first, then a RunSearch request goes through PRService. Hits come back as events from
 * the shared ContentLibraryClass and are added to the list on the UI thread. Find is disabled
 * while a search runs, and is enabled again when the service reports the end or Stop is pressed.
 * Handlers are attached on Load and detached on FormClosed. Opening a hit finds its node under
 * RootNode by DataID and edits it in ItemEditor.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataControlUtility.Controls;
using DataStruct;
using PRApplicationlib;
using PRXMLClass;

namespace ContentLibrary
{
    /// <summary>
    /// 内容库搜索: runs the library's search and lists the items that hold the keyword; a listed
    /// item opens in the item editor. IsEditSucceed tells the library window to reload its tree.
    /// </summary>
    public class ContentSearchForm : Office2007Form
    {
        /// <summary>
        /// Must be set before a hit is opened: FindItemNode walks its Nodes and the editor gets it
        /// to update references.
        /// </summary>
        public TreeNode RootNode = null;
        public OfficeContainer.OfficeContainer LibPROfficeC = null;
        public ListViewEx CL_ListView = null;
        /// <summary>
        /// Set once any edit succeeds and never reset here, so it reports "at least one edit" over
        /// the form's life.
        /// </summary>
        public bool IsEditSucceed = false;

        /// <summary>
        /// Shared search object taken from the running service on Load; the same instance raises
        /// hits and the end signal.
        /// </summary>
        private ContentLibraryClass PRXML = null;
        /// <summary>
        /// Holds the last request and its reply state; each CallService replaces it.
        /// </summary>
        private ActionStruct Acs;
        private LabelX labelX1;
        private TextBox TxtKeyWord;
        private CheckBox chbMatchCase;
        private CheckBox chbMatchWord;
        private ButtonX BtnFind;
        private ButtonX BtnStop;
        private ButtonX BtnGoto;
        private ButtonX BtnCancel;
        private ListView LVSearchResult;

        public ContentSearchForm()
        {
            InitializeComponent();
        }

        #region Windows 窗體設計工具產生的程式碼
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.TxtKeyWord = new TextBox();
            this.chbMatchCase = new CheckBox();
            this.chbMatchWord = new CheckBox();
            this.BtnFind = new ButtonX();
            this.BtnStop = new ButtonX();
            this.BtnGoto = new ButtonX();
            this.BtnCancel = new ButtonX();
            this.LVSearchResult = new ListView();
            this.SuspendLayout();
            this.labelX1.Location = new System.Drawing.Point(10, 12);
            this.labelX1.Size = new System.Drawing.Size(70, 22);
            this.labelX1.Text = "Find what:";
            this.TxtKeyWord.Location = new System.Drawing.Point(85, 12);
            this.TxtKeyWord.Name = "TxtKeyWord";
            this.TxtKeyWord.Size = new System.Drawing.Size(290, 22);
            this.chbMatchCase.Location = new System.Drawing.Point(85, 40);
            this.chbMatchCase.Size = new System.Drawing.Size(110, 22);
            this.chbMatchCase.Text = "Match case";
            this.chbMatchWord.Location = new System.Drawing.Point(200, 40);
            this.chbMatchWord.Size = new System.Drawing.Size(150, 22);
            this.chbMatchWord.Text = "Match whole word";
            this.BtnFind.Location = new System.Drawing.Point(385, 10);
            this.BtnFind.Size = new System.Drawing.Size(78, 25);
            this.BtnFind.Text = "Find";
            this.BtnFind.Click += new EventHandler(this.BtnFind_Click);
            this.BtnStop.Enabled = false;
            this.BtnStop.Location = new System.Drawing.Point(385, 40);
            this.BtnStop.Size = new System.Drawing.Size(78, 25);
            this.BtnStop.Text = "Stop";
            this.BtnStop.Click += new EventHandler(this.BtnStop_Click);
            this.LVSearchResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LVSearchResult.Columns.Add(Strings.UIStr.ColName, 140);
            this.LVSearchResult.Columns.Add("Hits", 50);
            this.LVSearchResult.Columns.Add(Strings.UIStr.ColComments, 250);
            this.LVSearchResult.FullRowSelect = true;
            this.LVSearchResult.HideSelection = false;
            this.LVSearchResult.Location = new System.Drawing.Point(10, 72);
            this.LVSearchResult.MultiSelect = false;
            this.LVSearchResult.Name = "LVSearchResult";
            this.LVSearchResult.Size = new System.Drawing.Size(453, 220);
            this.LVSearchResult.View = View.Details;
            this.LVSearchResult.DoubleClick += new EventHandler(this.BtnGoto_Click);
            this.BtnGoto.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnGoto.Location = new System.Drawing.Point(301, 300);
            this.BtnGoto.Size = new System.Drawing.Size(78, 25);
            this.BtnGoto.Text = "Open";
            this.BtnGoto.Click += new EventHandler(this.BtnGoto_Click);
            this.BtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(385, 300);
            this.BtnCancel.Size = new System.Drawing.Size(78, 25);
            this.BtnCancel.Text = Strings.UIStr.BtnCloseText;
            this.AcceptButton = this.BtnFind;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(473, 335);
            this.Controls.AddRange(new Control[] { this.labelX1, this.TxtKeyWord, this.chbMatchCase, this.chbMatchWord, this.BtnFind, this.BtnStop, this.LVSearchResult, this.BtnGoto, this.BtnCancel });
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContentSearchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search Content Library";
            this.Load += new EventHandler(this.ContentSearchForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.ContentSearchForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void ContentSearchForm_Load(object sender, EventArgs e)
        {
            // 搜索在内容库服务的线程上进行,命中结果经事件送回
            PRXML = PRService.OfficeServiceTmp.ContentLibraryService.CL_PRXML;
            // Both handlers stay attached until FormClosed removes them.
            PRXML.HitTagetEvent += PRXML_HitTagetEvent;
            PRXML.SearchEndEvent += PRXML_SearchEndEvent;
        }

        private void ContentSearchForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // BtnStop.Enabled doubles as the "search running" flag, so a running search is stopped
            // before the handlers go.
            if (BtnStop.Enabled) BtnStop_Click(sender, e);
            // Detaching keeps the shared object from calling into this form after it is closed.
            PRXML.HitTagetEvent -= PRXML_HitTagetEvent;
            PRXML.SearchEndEvent -= PRXML_SearchEndEvent;
        }

        private void PRXML_HitTagetEvent(ContentLibraryClass.HitTagetMessEventArg e)
        {
            // Misses are reported too and ignored here.
            if (!e.IsHit) return;
            // The event comes from the search thread, so the row is queued onto the UI thread
            // instead of touching the list directly.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                ListViewItem Row = new ListViewItem(new string[] { e.ItemData.DataName, e.HitCount.ToString(), e.HitString });
                // The ItemDataInfo rides in Tag so BtnGoto_Click can find the node by DataID.
                Row.Tag = e.ItemData;
                LVSearchResult.Items.Add(Row);
            }));
        }

        private void PRXML_SearchEndEvent(ContentLibraryClass.SchRunEndDlgMessEventArg e)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                BtnFind.Enabled = true;
                BtnStop.Enabled = false;
                // The no-result message only appears when the whole search added nothing; the
                // keyword is appended to the text.
                if (LVSearchResult.Items.Count == 0)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_SearchNullResult + TxtKeyWord.Text, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }));
        }

        private void BtnFind_Click(object sender, EventArgs e)
        {
            string Message = null;
            // The first failing check wins: for an empty keyword the length and
            // forbidden-character tests both pass, so it reaches the empty test.
            if (TxtKeyWord.Text.Length > Strings.ConstVariablesStr.ItemNameLength)
                Message = Strings.MsgBoxStr._CL_Error_ItemNameTooLong;
            else if (TxtKeyWord.Text.IndexOfAny(Strings.ConstVariablesStr.SearchForbidChars) >= 0)
                Message = Strings.MsgBoxStr._CL_Error_SearchForbidCharacters;
            else if (TxtKeyWord.Text == "")
                Message = Strings.MsgBoxStr._CL_Warning_KeyWordNull;
            if (Message != null)
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Message, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Old rows are cleared so hits from an earlier search do not mix in.
            LVSearchResult.Items.Clear();
            ShareDataOperatorParam Param = new ShareDataOperatorParam();
            Param.OperateMode = ShareDataOperatorMode.RunSearch;
            Param.SearchKeyWord = TxtKeyWord.Text;
            Param.IsMatchCase = chbMatchCase.Checked;
            Param.IsMatchWholeWord = chbMatchWord.Checked;
            // Buttons swap only when the service accepts the request; on refusal Find stays
            // usable.
            if (CallService(Param))
            {
                BtnFind.Enabled = false;
                BtnStop.Enabled = true;
            }
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            ShareDataOperatorParam Param = new ShareDataOperatorParam();
            Param.OperateMode = ShareDataOperatorMode.StopSearach;
            CallService(Param);
            // Buttons are reset whatever the stop request returned.
            BtnFind.Enabled = true;
            BtnStop.Enabled = false;
        }

        /// <summary>Opens the selected hit's item (its node in the library tree) in the item editor.</summary>
        private void BtnGoto_Click(object sender, EventArgs e)
        {
            // Also reached by double-clicking a row; with nothing selected it does nothing.
            if (LVSearchResult.SelectedItems.Count == 0) return;
            ItemDataInfo Hit = LVSearchResult.SelectedItems[0].Tag as ItemDataInfo;
            PRTreenode Node = FindItemNode(RootNode, Hit.DataID);
            // An item whose node is no longer in the tree is silently skipped.
            if (Node == null) return;
            ItemEditor Editor = new ItemEditor();
            Editor.IsNewItem = false;
            Editor.OldDataName = Node.Text;
            Editor.CL_EditingNode = Node;
            // The editor uses this folder for its duplicate-name check when renaming.
            Editor.ParentNode = Node.Parent;
            Editor.InItemData = Node.Tag as ItemDataInfo;
            Editor.RootNode = RootNode;
            Editor.LibPROfficeC = LibPROfficeC;
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            Editor.ShowDialog();
            if (Editor.DialogResult == DialogResult.OK)
            {
                IsEditSucceed = true;
                // Shows the node's text after the edit, which holds the new name if the item was
                // renamed.
                LVSearchResult.SelectedItems[0].Text = Node.Text;
            }
        }

        /// <summary>
        /// Depth-first: each child is tested before its subtree, and the first match ends the walk.
        /// </summary>
        private static PRTreenode FindItemNode(TreeNode Parent, string DataID)
        {
            foreach (TreeNode Child in Parent.Nodes)
            {
                ItemDataInfo Info = Child.Tag as ItemDataInfo;
                if (Info != null && Info.DataID == DataID) return Child as PRTreenode;
                PRTreenode Found = FindItemNode(Child, DataID);
                if (Found != null) return Found;
            }
            return null;
        }

        private bool CallService(ShareDataOperatorParam Param)
        {
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.CONTENT_LIBRARY;
            Acs.Message = "";
            Acs.ActionState = State.Request;
            Acs.ParameterData = Param;
            new PRService().ParseService(ref Acs);
            // Only State.Success counts as success; any other state is failure.
            return Acs.ActionState == State.Success;
        }
    }
}
