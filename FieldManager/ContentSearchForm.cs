/*
 * Searches a content library for a keyword, lists the matching items and opens a field editor for
 * a chosen result. Find sends an FM_SEARCH request through PRService, and the ContentLibraryClass
 * created in Load raises start, hit and end events. The form passes those events to the UI thread
 * through its private Safe* events and Control.Invoke, where they drive the progress bar, the
 * result grid and the button states. Each hit is checked against the installed Office version
 * before a row is added. Stop posts a stop request and then ignores progress messages until the
 * next successful Find. A saved edit is recorded on its row so Goto is turned off for that row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using PRApplicationlib;
using System.Threading;
using System.Data.SqlClient;
using System.Globalization;
using PRXMLClass;
using DevComponents.DotNetBar;
using OfficeContainer;
using System.Drawing.Imaging;
using DataStruct;
using Forms = System.Windows.Forms;
using System.Resources;
using DataControlUtility;
using DataControlUtility.Controls;
using System.Linq.Expressions;

namespace FieldManager
{
    public partial class ContentSearchForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Request sent to PRService. ParseService takes it by ref, and the caller reads
        /// ActionState back from it to see whether the request succeeded; Find and Stop each build
        /// a new one.
        /// </summary>
        private ActionStruct Acs;
        /// <summary>
        /// Replaced with a new instance before each Find and Stop request.
        /// </summary>
        private PRService Prs = new PRService();
        /// <summary>
        /// Set in Load; its start, hit and end events feed the progress bar and the grid.
        /// </summary>
        private PRXMLClass.ContentLibraryClass PRXML = null;
        /// <summary>
        /// Read once when the form is built. Its ExternalVersion is compared with each hit's
        /// OfficeIntVer when rows are added.
        /// </summary>
        private OfficeInfo OI = RegistryCommand.GetInstallOfficeInfor();
        /// <summary>
        /// Set after a successful stop request and cleared after a successful Find. While it is
        /// true the progress handler does nothing, so late messages leave the bar and buttons
        /// alone.
        /// </summary>
        private bool IsStoped = false;
        public bool IsEditSucceed = false;
        #region 声明公共变量
        /// <summary>
        /// The caller sets this, CL_ListView and RootNode; each FieldEditor opened from a result
        /// gets them unchanged.
        /// </summary>
        public OfficeContainer.OfficeContainer FMPROfficeC = null;//OfficeContainer传入进行定义编辑保存  
        public DataControlUtility.Controls.ListViewEx CL_ListView = null;
        public System.Windows.Forms.TreeNode RootNode = null;
        #endregion
        #region  声明委托
        /// <summary>
        /// 字段编辑委托
        /// </summary>
        /// <param name="e"></param>
        public delegate void FieldManageChange(EditFieldValueArgs e);
        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="SearchState"></param>
        private delegate void SafeSetButtonEnable(bool SearchState);
        /// <summary>
        /// 设置搜索结果集
        /// </summary>
        /// <param name="e"></param>
        private delegate void SafeSetDataGridViewValue(SetDataGirdViewEventArgs e);
        /// <summary>
        /// 设置搜索进度
        /// </summary>
        /// <param name="e"></param>
        private delegate void SafeSetProgressBarValue(SetProgressBarEventArgs e);
        #endregion
        #region 声明事件
        /// <summary>
        /// Raised once for each edit reported by a FieldEditor opened from this dialog.
        /// </summary>
        public event FieldManageChange FMChangeEvent;//字段编辑委托事件
        /// <summary>
        /// These private events are bound to this form's own handlers in Load and passed to
        /// Control.Invoke, so a call from a search thread runs on the UI thread. They stay null
        /// until Load has run.
        /// </summary>
        private event SafeSetProgressBarValue SetProBarEvent;
        private event SafeSetDataGridViewValue SetDGVEvent;
        private event SafeSetButtonEnable SetButtonEnable;
        #endregion
        public ContentSearchForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="SearchState"></param>
        private void ContentSearchForm_SetButtonEnable(bool SearchState)
        {
            // SearchState true means idle: Find and Cancel on, Stop off. False is the reverse
            // while a search runs.
            this.BtnCancel.Enabled = this.BtnFind.Enabled = SearchState;
            this.BtnStop.Enabled = !SearchState;


            // Goto is usable only when the grid holds at least one result.
            if (this.DGVSearchResult.Rows.Count > 0)
            {
                BtnGoto.Enabled = true;
            }
            else
            {
                BtnGoto.Enabled = false;
            }
        }
        /// <summary>
        /// 设置搜索结果集
        /// </summary>
        /// <param name="e"></param>
        private void ContentSearchForm_SetDGVEvent(SetDataGirdViewEventArgs e)
        {
            // IsClear true empties the grid instead of adding a row.
            if (e.IsClear == false)
            {
                // Uses the PRDataGridView overload, which can drop the hit on an Office version
                // mismatch.
                DD_CreateDGVRow(e.ItemInfo, e.HitCount, e.HitString, ref DGVSearchResult);
            }
            else
            {
                DGVSearchResult.Rows.Clear();
            }
        }
        /// <summary>
        /// 设置搜索进度
        /// </summary>
        /// <param name="e"></param>
        private void ContentSearchForm_SetProBarEvent(SetProgressBarEventArgs e)
        {
            // After Stop, every progress message is ignored until a Find succeeds and clears the
            // flag.
            if (IsStoped == false)
            {
                // Messages come as (ItemCount, AddValue, IsVisible): end (0, 0, false), start
                // (count, 1, true) and hit (0, 1, true). A hit also passes the start test below,
                // so each hit re-applies the searching button state.
                if (e.ItemCount == 0 && e.AddValue == 0 && e.IsVisible == false)//搜索结束标志
                {
                    // Called directly rather than through Invoke, because this handler already
                    // runs on the UI thread.
                    SetButtonEnable(true);
                }
                else if (e.AddValue == 1 && e.IsVisible == true)//搜索开始标志
                {
                    SetButtonEnable(false);
                }
                // Only the start message carries an item count, so the maximum changes only then.
                // Example: a start with 40 gives maximum 40 and value 0, and three hits then give
                // value 3.
                if (e.ItemCount > 0) this.SearchProgressBar.Maximum = e.ItemCount;
                this.SearchProgressBar.Minimum = 0;
                // A search starts the bar from 0 (its start marker brings the item count); each hit adds one.
                if (e.ItemCount > 0) this.SearchProgressBar.Value = 0;
                else if (e.AddValue > 0) this.SearchProgressBar.Value += e.AddValue;
                // The end message hides the bar; start and hit messages show it.
                SearchProgressBar.Visible = e.IsVisible;
                if (e.ItemCount == 0 && e.AddValue == 0 && e.IsVisible == false)//搜索结束标志
                {
                    // An end with an empty grid, including the one Stop produces, tells the user
                    // that nothing matched the keyword.
                    if (this.DGVSearchResult.Rows.Count < 1)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_SearchNullResult + "\"" + this.TxtKeyWord.Text + "\"", Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }
        /// <summary>
        /// 搜索结束事件响应函数
        /// </summary>
        /// <param name="e"></param>
        private void PRXML_SearchEndEvent(PRXMLClass.ContentLibraryClass.SchRunEndDlgMessEventArg e)
        {
            // End marker: no count, no step, bar hidden.
            SetProgressBarEventArgs Args = new SetProgressBarEventArgs(0, 0, false);
            if (this.SearchProgressBar.InvokeRequired)
            {
                // The event may arrive on a worker thread. Invoke runs the handler on the bar's UI
                // thread and waits for it to finish.
                this.SearchProgressBar.Invoke(this.SetProBarEvent, new object[] { Args });
            }
            else
            {
                ContentSearchForm_SetProBarEvent(Args);
            }
        }
        /// <summary>
        /// 搜索开始事件响应函数
        /// </summary>
        /// <param name="e"></param>
        private void PRXML_SearchStartEvent(PRXMLClass.ContentLibraryClass.SchRunEndDlgMessEventArg e)
        {
            // Start marker. It carries the number of items to search, which becomes the bar
            // maximum.
            SetProgressBarEventArgs Args = new SetProgressBarEventArgs(e.ItemCount, 1, true);
            if (this.SearchProgressBar.InvokeRequired)
            {
                this.SearchProgressBar.Invoke(this.SetProBarEvent, new object[] { Args });
            }
            else
            {
                ContentSearchForm_SetProBarEvent(Args);
            }
        }
        /// <summary>
        /// 命中目标事件响应函数
        /// </summary>
        /// <param name="e"></param>
        private void PRXML_HitTagetEvent(PRXMLClass.ContentLibraryClass.HitTagetMessEventArg e)
        {
            // Messages with IsHit false are dropped without touching the bar or the grid.
            if (e.IsHit == true)
            {
                ItemDataInfo Data = e.ItemData;
                if (this.SearchProgressBar.InvokeRequired)
                {
                    // Progress is advanced before the row is added, so the Goto state set there
                    // reflects the grid before this hit.
                    SetProgressBarEventArgs Pargs = new SetProgressBarEventArgs(0, 1, true);
                    this.SearchProgressBar.Invoke(this.SetProBarEvent, new object[] { Pargs });
                }
                else
                {
                    SetProgressBarEventArgs Pargs = new SetProgressBarEventArgs(0, 1, true);
                    ContentSearchForm_SetProBarEvent(Pargs);
                }

                if (this.DGVSearchResult.InvokeRequired)
                {
                    SetDataGirdViewEventArgs Dargs = new SetDataGirdViewEventArgs(Data, e.HitCount, e.HitString, false);
                    // Rows are added on the UI thread. A hit dropped for its version still
                    // advanced the bar above.
                    this.DGVSearchResult.Invoke(this.SetDGVEvent, new object[] { Dargs });
                }
                else
                {
                    SetDataGirdViewEventArgs Dargs = new SetDataGirdViewEventArgs(Data, e.HitCount, e.HitString, false);
                    ContentSearchForm_SetDGVEvent(Dargs);
                }

            }
        }
        #region windows窗口函数
        /// <summary>
        /// 搜索到节点加入到datagrid中
        /// </summary>
        /// <param name="PRNode"></param>
        /// <param name="DataGridView"></param>
        private void DD_CreateDGVRow(PRTreenode PRNode, ref DataGridViewX DataGridView)
        {
            // Fills two cells, the node text and the Summary of the ItemDataInfo in its Tag. The
            // row Tag keeps the node itself.
            if (DataGridView != null && PRNode != null)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(DataGridView);
                ItemDataInfo ItemInfo = PRNode.Tag as ItemDataInfo;
                row.SetValues(new object[]{
                                  PRNode.Text,ItemInfo.Summary});
                row.Tag = PRNode;
                DataGridView.Rows.Add(row);
            }
        }
        /// <summary>
        /// 搜索到节点加入到datagrid中
        /// </summary>
        /// <param name="ItemInfo"></param>
        /// <param name="DataGridView"></param>
        private void DD_CreateDGVRow(ItemDataInfo ItemInfo, ref DataGridViewX DataGridView)
        {
            if (DataGridView != null && ItemInfo != null)
            {
                // Compares only the first two characters of each version string: "12.0" and
                // "12.0.6425" both give "12" and match.
                if (ItemInfo.OfficeIntVer.Substring(0, 2) == OI.ExternalVersion.Substring(0, 2))
                {
                    DataGridViewRow row = new DataGridViewRow();
                    object ItemData = ItemInfo;
                    // GetAbsPath receives the item by ref with the FM_SEARCH action, and the
                    // object it hands back is cast and used for the row.
                    DataControlUtility.ContentLibraryUtility.GetAbsPath(ref ItemData, ActionID.FM_SEARCH);
                    ItemInfo = (ItemDataInfo)ItemData;
                    row.CreateCells(DataGridView);
                    // The hit count is fixed at 1, and the result text is the keyword currently in
                    // the box.
                    row.SetValues(new object[]{
                                  ItemInfo.DataName,1,this.TxtKeyWord.Text});
                    row.Tag = ItemInfo;
                    DataGridView.Rows.Add(row);

                }
            }
        }
        /// <summary>
        /// 搜索到节点加入到datagrid中
        /// </summary>
        /// <param name="ItemInfo"></param>
        /// <param name="HitCount"></param>
        /// <param name="HitString"></param>
        /// <param name="DataGridView"></param>
        private void DD_CreateDGVRow(ItemDataInfo ItemInfo, int HitCount, string HitString, ref PRDataGridView DataGridView)
        {
            int curOffVer = -1;
            int ExterOffVer = -1;
            DataGridViewRow row = null;
            object ItemData = null;
            try
            {
                if (DataGridView != null && ItemInfo != null)
                {
                    // The major version is the number before the first dot, so "11.0" gives 11. A
                    // string with no dot makes Substring throw ArgumentOutOfRangeException, which
                    // the ArgumentException catch below handles by skipping the hit.
                    curOffVer = Convert.ToInt32(ItemInfo.OfficeIntVer.Substring(0, ItemInfo.OfficeIntVer.IndexOf(".")));
                    ExterOffVer = Convert.ToInt32(OI.ExternalVersion.Substring(0, OI.ExternalVersion.IndexOf(".")));

                    // When both majors are below 11, the row is added with no further version
                    // test; for example, item "10.0" with installed "9.0" is listed.
                    if (ExterOffVer < 11 && curOffVer < 11)
                    {
                        row = new DataGridViewRow();
                        ItemData = ItemInfo;
                        DataControlUtility.ContentLibraryUtility.GetAbsPath(ref ItemData, ActionID.FM_SEARCH);
                        ItemInfo = (ItemDataInfo)ItemData;
                        row.CreateCells(DataGridView);
                        // Values fill CL_Name, Hits and Result in column order. The row Tag holds
                        // the item that Goto opens.
                        row.SetValues(new object[]{
                                  ItemInfo.DataName,HitCount,HitString});
                        row.Tag = ItemInfo;
                        DataGridView.Rows.Add(row);
                    }
                    else
                    {
                        // Otherwise the first two characters must agree. "12.0" against
                        // "12.0.6425" is listed, while "11.0" against "12.0" is not. "9.0" against
                        // "12.0" compares "9." with "12", so it is not listed either.
                        if (ItemInfo.OfficeIntVer.Substring(0, 2) == OI.ExternalVersion.Substring(0, 2))
                        {
                            row = new DataGridViewRow();
                            ItemData = ItemInfo;
                            DataControlUtility.ContentLibraryUtility.GetAbsPath(ref ItemData, ActionID.FM_SEARCH);
                            ItemInfo = (ItemDataInfo)ItemData;
                            row.CreateCells(DataGridView);
                            row.SetValues(new object[]{
                                  ItemInfo.DataName,HitCount,HitString});
                            row.Tag = ItemInfo;
                            DataGridView.Rows.Add(row);
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (ArgumentException)
            {
            }
        }
        /// <summary>
        /// 开始搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnFind_Click(object sender, EventArgs e)
        {
            // Length is checked before forbidden characters. Either failure shows a message and
            // leaves the buttons unchanged.
            if (this.TxtKeyWord.Text.Length <= Strings.ConstVariablesStr.ItemNameLength)
            {
                if (!(this.TxtKeyWord.Text.IndexOfAny(Strings.ConstVariablesStr.SearchForbidChars) >= 0))
                {
                    // The buttons are switched before the empty-keyword test, and that test
                    // switches them back.
                    this.BtnStop.Enabled = true;
                    this.BtnFind.Enabled = false;

                    ShareDataOperatorParam pShareDataOperatorParam = new ShareDataOperatorParam();
                    // A search request is FM_GETCOUNT mode with the keyword and the two match
                    // options.
                    pShareDataOperatorParam.OperateMode = ShareDataOperatorMode.FM_GETCOUNT;
                    pShareDataOperatorParam.SearchKeyWord = this.TxtKeyWord.Text;
                    // Old results are cleared on the UI thread before the new search is requested.
                    this.DGVSearchResult.Rows.Clear();

                    if (this.chbMatchWord.Checked == true)
                    {
                        pShareDataOperatorParam.IsMatchWholeWord = true;
                    }
                    if (this.chbMatchCase.Checked == true)
                    {
                        pShareDataOperatorParam.IsMatchCase = true;
                    }
                    if (this.TxtKeyWord.Text != "")
                    {
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.FM_SEARCH;
                        Acs.Message = "";
                        Acs.ActionState = State.INVOKE;
                        Acs.ParameterData = pShareDataOperatorParam;
                        Prs = new PRService();
                        Prs.ParseService(ref Acs);
                        // Only a successful request turns progress handling back on. If it fails,
                        // Stop stays enabled and Find disabled.
                        if (Acs.ActionState == State.SUCCESS)
                        {
                            IsStoped = false;
                        }
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_Warning_KeyWordNull, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.BtnStop.Enabled = false;
                        this.BtnFind.Enabled = true;
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_SearchForbidCharacters, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.TxtKeyWord.Focus();
                    this.TxtKeyWord.SelectAll();
                }

            }
            else
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_ItemNameTooLong, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 关闭搜索对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // BtnCancel is also the form's CancelButton, so pressing Esc closes the dialog the
            // same way.
            this.Close();
        }
        /// <summary>
        /// 停止搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnStop_Click(object sender, EventArgs e)
        {
            // The buttons return to idle at once, before the service answers.
            this.BtnFind.Enabled = true;
            this.BtnStop.Enabled = false;
            ShareDataOperatorParam pShareDataOperatorParam = new ShareDataOperatorParam();
            // FM_POSTSTOP asks the service to end the running search, sent under the same
            // FM_SEARCH action.
            pShareDataOperatorParam.OperateMode = ShareDataOperatorMode.FM_POSTSTOP;
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.FM_SEARCH;
            Acs.Message = "";
            Acs.ActionState = State.INVOKE;
            Acs.ParameterData = pShareDataOperatorParam;

            Prs = new PRService();
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == State.SUCCESS)
            {
                SetProgressBarEventArgs Pargs = new SetProgressBarEventArgs(0, 0, false);
                // The end marker is applied directly, since this is the UI thread, and before
                // IsStoped is set, so it still takes effect: buttons reset, bar hidden, and the
                // empty-result message if nothing was found.
                ContentSearchForm_SetProBarEvent(Pargs);
                // From here on, start, hit and end progress messages are ignored. Hit rows can
                // still be added by the grid handler.
                IsStoped = true;

            }
        }
        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentSearchForm_Load(object sender, EventArgs e)
        {
            DGVSearchResult.Font = this.TxtKeyWord.Font
                = this.labelX2.Font = this.labelX1.Font
                = Strings.ConstVariablesStr.PRFont;
            // Chinese UI cultures get a 100-pixel Hits column.
            CultureInfo CurrentCulture = new CultureInfo(Thread.CurrentThread.CurrentUICulture.Name);
            if (CurrentCulture.Name.Contains("zh"))
            {
                DGVSearchResult.Columns[1].Width = 100;
            }

            // The same instance is stored in the shared DynamicService.CL_PRXML and kept here, so
            // the handlers registered next sit on the object the service holds.
            PRXML = PRApplicationlib.PRService.OfficeServiceTmp.DynamicService.CL_PRXML = new PRXMLClass.ContentLibraryClass(PRApplicationlib.PRService.OfficeServiceTmp.DynamicService.XMLFilePath);
            //注册事件响应函数
            PRXML.HitTagetEvent += new PRXMLClass.ContentLibraryClass.HitTaget(PRXML_HitTagetEvent);
            PRXML.SearchStartEvent += new PRXMLClass.ContentLibraryClass.SearchRunEndDlg(PRXML_SearchStartEvent);
            PRXML.SearchEndEvent += new PRXMLClass.ContentLibraryClass.SearchRunEndDlg(PRXML_SearchEndEvent);
            //设置列宽度
            DGVSearchResult.Columns[2].Width = DGVSearchResult.Width - DGVSearchResult.Columns[0].Width - DGVSearchResult.Columns[1].Width;
            //注册事件
            this.SetProBarEvent += new SafeSetProgressBarValue(ContentSearchForm_SetProBarEvent);
            // These bind the Invoke targets that the search event handlers use, so they must be in
            // place before any search message arrives.
            this.SetDGVEvent += new SafeSetDataGridViewValue(ContentSearchForm_SetDGVEvent);
            this.SetButtonEnable += new SafeSetButtonEnable(ContentSearchForm_SetButtonEnable);
        }

        /// <summary>
        /// 打开搜索结果中选中项对应的字段编辑界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnGoto_Click(object sender, EventArgs e)
        {
            // This check is needed because double-click calls this handler directly, which would
            // otherwise bypass a disabled button.
            if (this.BtnGoto.Enabled == true)
            {
                DataGridViewRow SelectRow = this.DGVSearchResult.CurrentRow;
                if (SelectRow != null)
                {
                    // Rows hold the ItemDataInfo returned by GetAbsPath in their Tag. A row
                    // without one opens nothing.
                    ItemDataInfo InItemData = SelectRow.Tag as ItemDataInfo;
                    if (InItemData != null)
                    {
                        FieldEditor fe = new FieldEditor();
                        fe.FieldEditedEvent += new FieldEditor.FieldEditValue(FieldEdit_FieldEditedEvent);
                        fe.FMPROfficeC = this.FMPROfficeC;
                        fe.CL_ListView = this.CL_ListView;
                        // Edits an existing field rather than creating one.
                        fe.IsNewField = false;            //更新过程字段编辑状
                        fe.RootNode = this.RootNode;
                        fe.InItemData = InItemData;
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        // The call is modal and returns only after the editor closes, so IsSaved
                        // is final when it is read below.
                        fe.ShowDialog();
                        // The saved state goes into the first cell's Tag, where CellClick reads it
                        // to keep Goto off for this row.
                        SelectRow.Cells[0].Tag = fe.IsSaved;
                        if (fe.IsSaved == true)
                        {
                            this.BtnGoto.Enabled = false;
                            superTooltip1.SetSuperTooltip(this.labelX2, new SuperTooltipInfo("", "", Strings.MsgBoxStr._CL_Warning_ItemHasEdited, null, null, eTooltipColor.System));
                        }
                    }
                }
            }
        }

        private void FieldEdit_FieldEditedEvent(EditFieldValueArgs e)
        {
            if (FMChangeEvent != null)
            {
                // Forwarded only when something has subscribed; with no subscriber, the edit
                // notice is dropped.
                FMChangeEvent(e);
            }
        }
        /// <summary>
        /// 双击进入字段编辑界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void DGVSearchResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks give RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;
            BtnGoto_Click(new object(), new EventArgs());
        }

        private void DGVSearchResult_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A sender that is not a DataGridViewX leaves Goto unchanged.
            DataGridViewX theDGV = sender as DataGridViewX;
            if (theDGV != null && e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (theDGV.Rows.Count > e.RowIndex && theDGV.ColumnCount > e.ColumnIndex)
                {
                    // Always reads column 0, whichever cell was clicked, because that is where
                    // Goto stores the saved flag.
                    DataGridViewCell curCell = theDGV.Rows[e.RowIndex].Cells[0];
                    if (curCell != null && curCell.Tag != null)
                    {
                        // This form only ever sets this Tag to fe.IsSaved, so the cast to bool
                        // holds for tags it wrote.
                        bool IsSaved = (bool)curCell.Tag;
                        if (IsSaved == true)
                        {
                            this.BtnGoto.Enabled = false;
                            superTooltip1.SetSuperTooltip(this.labelX2, new SuperTooltipInfo("", "", Strings.MsgBoxStr._CL_Warning_ItemHasEdited, null, null, eTooltipColor.System));
                        }
                        else
                        {
                            this.BtnGoto.Enabled = true;
                            superTooltip1.SetSuperTooltip(this.labelX2, new SuperTooltipInfo("", "", Strings.MsgBoxStr._FM_GoToEdit, null, null, DevComponents.DotNetBar.eTooltipColor.System));
                        }
                    }
                    else
                    {
                        // A row never edited from this dialog gets Goto turned back on with the
                        // go-to-edit hint.
                        this.BtnGoto.Enabled = true;
                        superTooltip1.SetSuperTooltip(this.labelX2, new SuperTooltipInfo("", "", Strings.MsgBoxStr._FM_GoToEdit, null, null, DevComponents.DotNetBar.eTooltipColor.System));
                    }
                }
            }
        }
        #endregion
    }
}
