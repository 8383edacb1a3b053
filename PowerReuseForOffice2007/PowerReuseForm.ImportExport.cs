/// <summary>
///     功能：菜单
/// </summary>
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using DataControlUtility;
using DataStruct;

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : Form
    {
        #region 根据 文档树 的Focus切换菜单栏的按钮是否可用

        #region DD_CutCopyPasteControl()

        /// <summary>
        /// 切换“粘贴”按钮的Enabled
        /// </summary>
        private void DD_CutCopyPasteControl(bool IsEnteringEditMode)
        {
            // Only the data tab drives these buttons. On any other tab the method returns without
            // touching visibility or Enabled, so the buttons keep whatever state they were last
            // given.
            if (PRTab.SelectedTab != DataTab)
                return;

            // Holds the value of the grid's current cell, read as a string. A non-string value
            // becomes null, and a null or empty value counts as nothing to cut or copy.
            string CipName = null;        // 当前项目名
            // Stays true unless a panel with a grid is found. While it is still true after the
            // checks, the final block disables cut, copy and paste. That covers no open project,
            // an empty navigation pane and no selected panel.
            bool flag = true;       // 记录是否是文档树节点，控制 PR_ClipBoard
            try
            {
                // These three are hidden on every data-tab call before any check that can throw,
                // so they stay hidden even when an exception ends the method early.
                PR_PasteShortcut.Visible = PR_Delete.Visible = PR_Rename.Visible = false;

                // A non-empty OpenProID means a project is open. Without one, the navigation pane
                // is disabled and the final reset turns off cut, copy and paste.
                if (OpenProID != null && OpenProID.Length > 0)
                {
                    PRNavigationPane.Enabled = true;

                    if (PRNavigationPane.Items.Count > 0)
                    {
                        if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
                        {
                            // Clearing the flag hands the button state to the grid checks below,
                            // so the final reset no longer overrides it. If those checks throw,
                            // the buttons keep what they had before.
                            flag = false;
                            // The first control of the selected panel is read as the grid. If it
                            // is another kind of control, `as` yields null and the next line
                            // throws NullReferenceException, which the catch below swallows.
                            DataGridView DaView = PRNavigationPane.SelectedPanel.Controls[0] as DataGridView;
                            CipName = DaView.CurrentCell.Value as string;
                            // Copy needs a real row, not the grid's placeholder new row, and a
                            // non-empty cell text.
                            if (!DaView.CurrentRow.IsNewRow && !string.IsNullOrEmpty(CipName))
                                PR_TCopy.Enabled = PR_Copy.Enabled = true;
                            else
                                PR_TCopy.Enabled = PR_Copy.Enabled = false;

                            // Cut needs the same row and text as copy, and also that the caller is
                            // entering edit mode. For example, a filled cell with
                            // IsEnteringEditMode false enables copy but disables cut.
                            if (!DaView.CurrentRow.IsNewRow && !string.IsNullOrEmpty(CipName))
                            {
                                if (IsEnteringEditMode == true)
                                    PR_TCut.Enabled = PR_Cut.Enabled = true;
                                else
                                    PR_TCut.Enabled = PR_Cut.Enabled = false;
                            }
                            else
                                PR_TCut.Enabled = PR_Cut.Enabled = false;

                            // Paste depends only on text being on the system clipboard and on edit
                            // mode, not on the current cell. ContainsData can throw
                            // ExternalException when the clipboard cannot be opened, and the last
                            // catch absorbs that.
                            if (Clipboard.ContainsData(DataFormats.Text) == true)
                            {
                                if (IsEnteringEditMode == true)
                                    PR_TPaste.Enabled = PR_Paste.Enabled = true;
                                else
                                    PR_TPaste.Enabled = PR_Paste.Enabled = false;
                            }
                            else
                                PR_TPaste.Enabled = PR_Paste.Enabled = false;
                        }
                    }
                }
                else
                {
                    PRNavigationPane.Enabled = false;
                }

                // Reached with the flag still set when no project is open, the pane has no items,
                // or no panel with controls is selected.
                if (flag == true)
                {
                    // Both the ribbon buttons and the toolbar buttons are switched together, here
                    // and throughout, so the two sets always agree.
                    PR_TCut.Enabled = PR_Cut.Enabled = false;
                    PR_TCopy.Enabled = PR_Copy.Enabled = false;
                    PR_TPaste.Enabled = PR_Paste.Enabled = false;
                }
            }
            catch (NullReferenceException ex)
            {
                // The string is discarded, so the exception is swallowed. The buttons keep
                // whatever states were assigned before the throw.
                ex.ToString();
            }
            catch (IndexOutOfRangeException ex)
            {
                // Swallowed the same way as the null case.
                ex.ToString();
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }
        }

        #endregion

        #region DD_NewFolderAndFieldControl()

        /// <summary>
        /// 切换“新建字段、新建文件夹”按钮的Enabled
        /// </summary>
        private void DD_NewFolderAndFieldControl()
        {
            // The same data-tab guard as the cut/copy/paste toggle. Other tabs leave these buttons
            // untouched.
            if (PRTab.SelectedTab != DataTab)
                return;

            try
            {
                // While the data tab is active, the new-item and open-item buttons are always
                // hidden and the field and edit buttons always shown. This happens whether or not
                // a project is open.
                PR_btnNewItem.Visible = PR_OpenItem.Visible = PR_NewItem.Visible = false;

                // Visibility is set here once. Everything below only changes Enabled.
                PR_btnNewField.Visible = PR_OpenField.Visible = btnItmNewField.Visible = PR_DataEdit.Visible = true;

                // With a project open, new folder is always enabled. The field buttons then depend
                // on the navigation pane's contents.
                if (OpenProID != null && OpenProID.Length > 0)
                {
                    PRNavigationPane.Enabled = true;
                    PR_btnNewFolder.Enabled = btnItmNewFolder.Enabled = true;
                    if (PRNavigationPane.Items.Count > 0)
                    {
                        DataGridViewX dgv = null;
                        // A selected panel that has a control enables new field. Edit and open
                        // field depend further on the grid's focus and its current row.
                        if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
                        {
                            PR_btnNewField.Enabled = btnItmNewField.Enabled = true;
                            // If the panel's control is not a DataGridViewX, dgv is null. Edit and
                            // open field then keep their previous Enabled state.
                            dgv = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                            if (dgv != null)
                            {
                                // While the grid lacks focus, edit and open field are left as they
                                // were. Only a focused grid recalculates them.
                                if (dgv.Focused == true)
                                {
                                    // CurrentRow is null for a grid with no current cell. Both
                                    // null and the placeholder new row disable edit and open
                                    // field.
                                    if (dgv.CurrentRow != null && !dgv.CurrentRow.IsNewRow)
                                    {
                                        // The buttons enable only when the current cell is not
                                        // being edited. Clicking into a cell to type disables them
                                        // until editing ends.
                                        if (dgv.CurrentCell.IsInEditMode == false)
                                            PR_DataEdit.Enabled = PR_OpenField.Enabled = true;
                                        else
                                            PR_DataEdit.Enabled = PR_OpenField.Enabled = false;
                                    }
                                    else
                                        PR_DataEdit.Enabled = PR_OpenField.Enabled = false;
                                }
                            }
                        }
                        else
                        {
                            // The pane has items but no selected panel with controls, so the field
                            // and edit buttons are disabled.
                            PR_btnNewField.Enabled = btnItmNewField.Enabled = false;
                            PR_DataEdit.Enabled = PR_OpenField.Enabled = false;
                        }
                    }
                    else
                    {
                        // An empty navigation pane disables the same field and edit buttons.
                        PR_btnNewField.Enabled = btnItmNewField.Enabled = false;
                        PR_DataEdit.Enabled = PR_OpenField.Enabled = false;
                    }
                }
                else
                {
                    // With no project open, all folder, field and edit buttons are disabled. The
                    // pane's own Enabled is not changed in this branch.
                    PR_btnNewFolder.Enabled = btnItmNewFolder.Enabled = false;
                    PR_btnNewField.Enabled = btnItmNewField.Enabled = false;
                    PR_DataEdit.Enabled = PR_OpenField.Enabled = false;
                }
            }
            catch (NullReferenceException ex)
            {
                // The exception is swallowed, leaving the states assigned before the throw.
                ex.ToString();
            }
            catch (IndexOutOfRangeException ex)
            {
                // Swallowed the same way.
                ex.ToString();
            }
        }

        #endregion

        #region DD_Insert2DocOrFolderControl()

        /// <summary>
        /// 切换“插入到文档、插入到活动文件夹”按钮的Enabled
        /// </summary>
        private void DD_Insert2DocOrFolderControl()
        {
            // The same data-tab guard. Other tabs leave the insert buttons untouched.
            if (PRTab.SelectedTab != DataTab)
                return;

            // Receives the text of the current row's second cell (index 1). That text, not the
            // focused cell, decides whether insert-to-document is allowed.
            string CipName = null;
            // When no project or panel is present the insert buttons are left unchanged.
            try
            {
                if (OpenProID != null && OpenProID.Length > 0)
                {
                    // Opening a project re-enables the pane here as in the other toggles. This
                    // branch never disables it.
                    PRNavigationPane.Enabled = true;

                    if (PRNavigationPane.Items.Count > 0)
                    {
                        if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
                        {
                            // The panel's first control is read as the grid. A different control
                            // yields null, and the NullReferenceException on the next line is
                            // caught below.
                            DataGridView DaView = PRNavigationPane.SelectedPanel.Controls[0] as DataGridView;
                            CipName = DaView.CurrentRow.Cells[1].Value as string;
                            // Insert-to-document needs an open and selected Office tab, a real row
                            // rather than the new-row placeholder, and a non-empty second cell.
                            if (OfficeTab.Tabs.Count > 0 && OfficeTab.SelectedTab != null &&
                                !DaView.CurrentRow.IsNewRow && !string.IsNullOrEmpty(CipName))
                                PR_InsetToDoc.Enabled = PR_Insert_Doc.Enabled = true;
                            else
                                PR_InsetToDoc.Enabled = PR_Insert_Doc.Enabled = false;

                            // Insert-to-folder depends only on there being a selected Office tab.
                            // The current row plays no part.
                            if (OfficeTab.Tabs.Count <= 0 || OfficeTab.SelectedTab == null)
                                PR_InsertToFolder.Enabled = PR_Insert_Folder.Enabled = false;
                            else
                                PR_InsertToFolder.Enabled = PR_Insert_Folder.Enabled = true;
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // The exception is swallowed. The insert buttons keep whatever was assigned before
                // the throw.
                ex.ToString();
            }
            catch (IndexOutOfRangeException ex)
            {
                // Swallowed the same way.
                ex.ToString();
            }
        }

        #endregion

        #endregion

        #region “导出”控件

        #region PR_Export_Click()

        /// <summary>
        /// “导出文档”---项目相关文档导出
        /// </summary>
        private void PR_Export_Click(object sender, EventArgs e)
        {
            // Collects the file names of the open tabs that belong to the open project. These
            // names are the document codes sent to the export service.
            List<string> ListDocCode = new List<string>();

            string RefTag;
            string RefProjectCode;
            string ProjectCode;
            string _DocCode;
            if (OfficeTab.Tabs.Count > 0)
            {
                foreach (TabItem TabTemp in OfficeTab.Tabs)
                {
                    RefTag = TabTemp.Tag as string;
                    
                    // Tabs with a null Tag are skipped, as are string tags containing the
                    // non-project marker. A non-string Tag gives a null RefTag, passes this test
                    // and is read through ToString.
                    if (TabTemp.Tag != null && (RefTag == null || RefTag.Contains(Strings.MsgBoxStr.NonProjectDoc)==false))
                    {
                        // 获得项目编号
                        RefProjectCode = TabTemp.Tag.ToString();
                        // The project code is the text after the first '#'. For example, "X#P01"
                        // has '#' at index 1, so the call is Substring(2, 5 - 1 - 1) and gives
                        // "P01". With no '#', IndexOf returns -1 and the whole tag is used.
                        ProjectCode = RefProjectCode.Substring(RefProjectCode.IndexOf("#") + 1,
                                                               RefProjectCode.Length - RefProjectCode.IndexOf("#") -
                                                               1);
                        // Only tabs of the currently open project are exported. Tabs from another
                        // project code are ignored.
                        if (ProjectCode != null && ProjectCode == OpenProID)
                        {
                            // The tab's Text is read as a path, and only its file-name part is
                            // sent as the document code.
                            _DocCode = Path.GetFileName(TabTemp.Text);
                            if (_DocCode != null)
                            {
                                ListDocCode.Add(_DocCode);
                            }
                        }
                    }
                }
            }

            // When no tab matched, nothing happens and no dialog or message is shown.
            if (ListDocCode != null && ListDocCode.Count > 0)
            {
                // The dialog is told how many documents will be exported. Its chosen folder is
                // read from DesPath after OK.
                PM_Export pe = new PM_Export(ListDocCode.Count);

                // The form is brought to the foreground before each modal dialog or message box,
                // so none opens behind another window.
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                if (pe.ShowDialog() == DialogResult.OK)
                {
                    string DesPath = pe.DesPath;

                    // True means the service request succeeded. ExpType and SkipCount, set inside
                    // ExportDocument, then describe how much was actually exported.
                    if (ExportDocument(OpenProID, ListDocCode, DesPath))
                    {
                        // ShowOffice runs on both the success and failure paths before any message
                        // appears.
                        ShowOffice();
                        // Success, PartSuccess and InfoMsg each pick the plural or singular
                        // exported message from the document count alone. Only Failed consults
                        // SkipCount.
                        switch (ExpType)
                        {
                            case ActionType.Success:
                                // With more than one document the plural message is shown, and
                                // with exactly one the singular.
                                if(ListDocCode.Count > 1)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr.FilesHaveExportedMsg,
                                                      Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Asterisk);
                                }
                                else if(ListDocCode.Count == 1)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg,
                                                      Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Asterisk);
                                }
                                break;
                            case ActionType.PartSuccess:
                                if (ListDocCode.Count > 1)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr.FilesHaveExportedMsg,
                                                      Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Asterisk);
                                }
                                else if (ListDocCode.Count == 1)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg,
                                                      Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Asterisk);
                                }
                                break;
                            case ActionType.Failed:
                                // 文档已全部被导出
                                if(ListDocCode.Count == 1 || (SkipCount > 0 && SkipCount == ListDocCode.Count))
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr.NoFileExport,
                                                      Strings.MsgBoxStr.InformationTitleMsg);
                                }
                                else
                                {
                                    // Otherwise the count left after skipping picks the wording.
                                    // With 3 documents, SkipCount 2 leaves 1 and shows the
                                    // singular message. SkipCount 1 leaves 2 and shows the plural.
                                    // SkipCount 0 leaves 3 and also shows the plural.
                                    if (ListDocCode.Count - SkipCount == 1)
                                    {
                                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                                        PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg,
                                                          Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                          MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                                        PRMessageBox.Show(Strings.MsgBoxStr.FilesHaveExportedMsg,
                                                          Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                          MessageBoxIcon.Asterisk);
                                    }
                                }
                                break;
                            // InfoMsg is reported exactly like Success.
                            case ActionType.InfoMsg:
                                if(ListDocCode.Count > 1)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr.FilesHaveExportedMsg,
                                                      Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Asterisk);
                                }
                                else if(ListDocCode.Count == 1)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg,
                                                      Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Asterisk);
                                }
                                break;
                        }
                        // ExpType is reset after the messages. A later request whose reply carries
                        // no Message then reads Success instead of this outcome.
                        ExpType = ActionType.Success;
                    }
                    else
                    {
                        // The request itself failed, so one generic export-failure message is
                        // shown whatever the count.
                        ShowOffice();
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr.ExportFailMsg,
                                          Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        #endregion

        #region Singal_Export_Click()

        /// <summary>
        /// 单个文档横线导出
        /// </summary>
        private void Singal_Export_Click(object sender, EventArgs e)
        {
            // The selected tab is read before the null check further down. A tab tagged as
            // non-project cannot be exported, and the method stops before any dialog opens.
            string RefTag = OfficeTab.SelectedTab.Tag as string;

            if (RefTag != null && RefTag.Contains(Strings.MsgBoxStr.NonProjectDoc)) // 非项目文档
            {
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr.FileCouldNotExport,
                                  Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                  MessageBoxIcon.Asterisk);

                return;
            }

            // Single-document export tells the dialog one file is involved and gives it its own
            // title.
            PM_Export pe = new PM_Export(1);
            pe.Text = Strings.MsgBoxStr.ExportFileTitleMsg;

            WinAPI.SetForegroundWindow(Handle.ToInt32());
            if (pe.ShowDialog() == DialogResult.OK)
            {
                string DesPath = pe.DesPath;
                List<string> ListDocCode = new List<string>();
                // The document type is kept so that a PowerPoint document can be reopened after
                // export.
                DocType DocType = DocType.UnKnown;

                if (OfficeTab.SelectedTab != null)
                {
                    // 预览文档
                    if (OfficeTab.SelectedTab.Name.Contains(Strings.MsgBoxStr.PreViewDoc))
                    {
                        // Preview tabs keep a full file path in Name. Such a file is copied
                        // straight to the chosen folder instead of going through the export
                        // service.
                        if (File.Exists(OfficeTab.SelectedTab.Name))
                        {
                            try
                            {
                                // The destination is DesPath, a backslash, and the file name with
                                // the preview marker removed. File.Copy without overwrite throws
                                // when that file already exists. The catch then shows the error
                                // and returns without the success message.
                                string FileName = Path.GetFileName(OfficeTab.SelectedTab.Name);
                                string filepath = DesPath + "\\" + FileName.Replace(Strings.MsgBoxStr.PreViewDoc, "");
                                File.Copy(OfficeTab.SelectedTab.Name, filepath);
                                
                            }
                            catch (Exception ee)
                            {
                                PRMessageBox.Show(ee.Message,
                                                  Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                  MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        // The preview branch always ends here with the success message and
                        // returns, so the service export below is never reached for a preview tab.
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg,
                                          Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);

                        return;
                    }
                    // For a normal tab, the file name of its Text is the document code, and the
                    // type is derived from the same Text.
                    string ActiveDocDocCode = Path.GetFileName(OfficeTab.SelectedTab.Text);
                    DocType = PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Text);
                    ListDocCode.Add(ActiveDocDocCode);
                }
                // The list is empty only when no tab was selected. In that case nothing further
                // happens.
                if (ListDocCode != null && ListDocCode.Count > 0)
                {
                    // 导出当前活动文档
                    if (ExportDocument(OpenProID, ListDocCode, DesPath))
                    {
                        // Only Failed stops with the nothing-exported message. Success,
                        // PartSuccess and InfoMsg fall through to the single-file success message.
                        switch (ExpType)
                        {
                            case ActionType.Success:
                            case ActionType.PartSuccess:
                                break;
                            case ActionType.Failed:
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr.NoFileExport,
                                                  Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                  MessageBoxIcon.Asterisk);
                                return;
                            case ActionType.InfoMsg:
                                break;

                        }
                        // ExpType is reset so the next export starts from Success.
                        ExpType = ActionType.Success;
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg,
                                          Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);
                        // PPT文档必须重新打开, 否则内存会一直增加
                        if (DocType == DocType.PPTDoc)
                        {
                            // The reopen path is OpenProPath plus the tab's Name, shown in the
                            // Office host window with the type remembered before export.
                            OfficeC.DisplayOffice(OpenProPath + OfficeTab.SelectedTab.Name, DocType, OfficeC.Handle.ToInt32(), true);
                        }
                    }
                    else
                    {
                        // The service request failed.
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr.ExportFailMsg,
                                          Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        #endregion

        #region ExportDocument()

        /// <summary>
        /// 导出能重用的文档对象
        /// </summary>
        private bool ExportDocument(string ProjectID, List<string> ListDocCode, string ExportPath)
        {
            #region 调用服务端方法

            // A fresh request and parameter list are built on every call. Acs and ParameterData
            // are form fields that other service calls also assign.
            Acs = new ActionStruct();
            ParameterData = new ArrayList();

            // 准备参数
            PM_ProjectCommandParameter PM = new PM_ProjectCommandParameter();
            // The project code sent is the OpenProID field. Both callers in this file pass that
            // same value as ProjectID.
            PM.ProjcetID = OpenProID;       // 项目编号
            PM.LSDocumentCode = ListDocCode; // 文档编号
            // ParameterData holds the command parameter at index 0 and the export path at index 1.
            ParameterData.Add(PM);
            ParameterData.Add(ExportPath);  // 导出路径

            // 调用服务端方法
            Acs.ActionID = ActionID.ExportPowerReuseDocument;
            Acs.ActionState = State.Request;
            Acs.ParameterData = ParameterData;

            // The struct is passed by ref. ParseService leaves the outcome in Acs.ActionState and
            // Acs.Message, which are read next.
            Prs.ParseService(ref Acs);

            #endregion

            // 返回处理结果
            if (Acs.ActionState == State.RequestSucc)
            {
                // The reply is read as an ArrayList with the ActionType at [0] and the
                // skipped-document count at [1]. With a null Message, ExpType and SkipCount keep
                // their previous values.
                if (Acs.Message != null)
                {
                    ArrayList results = Acs.Message as ArrayList;
                    ExpType = (ActionType)results[0];
                    SkipCount = (int)results[1];
                }
                // True only reports that the request succeeded, even if every document was
                // skipped. The callers learn that from ExpType and SkipCount.
                return true;
            }
            // Any state other than RequestSucc returns false and leaves ExpType and SkipCount
            // untouched.
            return false;
        }

        #endregion

        #endregion

        #region “导入”控件

        #region PR_Import_Click()

        /// <summary>
        /// 导入文档
        /// </summary>
        private void PR_Import_Click(object sender, EventArgs e)
        {
            // The user may pick several Office documents at once. The filter comes from
            // VersionControl.
            OpenFileDialog pOpenFileDialog = new OpenFileDialog();
            pOpenFileDialog.RestoreDirectory = true;
            pOpenFileDialog.Filter = VersionControl.OfficeDocFilter;
            pOpenFileDialog.Multiselect = true;
            pOpenFileDialog.Title = Strings.MsgBoxStr.ImportFileTitleMsg;

            if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] Filenames = pOpenFileDialog.FileNames; // 取得选定的文件的文件名
                List<string> ImportFiles;

                // 检查是否已打开
                CheckFileInProject(Filenames, out ImportFiles);
                // Order matters here. Files already open are removed first. Old-format files are
                // then converted or dropped, so ImportFiles may end up holding converted temporary
                // paths instead of the originals.
                ImportFiles = CheckFileVersion(ImportFiles);

                // Import runs only with a project open and at least one file left after both
                // filters.
                if (OpenProID != null && OpenProID.Length > 0 && ImportFiles.Count > 0)
                {
                    // 导入文档
                    List<DocumentRefInfo> ListRefInfo = ImportDocToPro(OpenProID, ImportFiles);
                    // A non-empty result means documents were imported. They are opened as tabs,
                    // and the explorer and bars are refreshed.
                    if (ListRefInfo != null && ListRefInfo.Count > 0)
                    {
                        // The Office container is made visible before the new tabs are displayed
                        // in it.
                        if (OfficeC.Visible == false)
                        {
                            OfficeC.Visible = true;
                        }
                        DisplayOfficeTab(ListRefInfo, OpenProID, true);
                        Refresh_prXplore();
                        RefreshAllBars();
                    }
                    else
                    {
                        // An empty result shows ErrorMsg only when ShowErrorMsg approves it.
                        if (ShowErrorMsg(ErrorMsg) == true)
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            PRMessageBox.Show(ErrorMsg.Msg, Strings.MsgBoxStr.InformationTitleMsg,
                                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        #endregion

        #region 判断导入的文档是否已打开

        /// <summary>
        /// 判断导入的文档是否已打开
        /// </summary>
        private void CheckFileInProject(string[] Filenames, out List<string> ImportFiles)
        {
            // Remembers the last tab that matched any chosen file. That tab is selected at the
            // end.
            TabItem _tabItem = null;
            string Tag;
            TabItem tabTemp;
            ImportFiles = new List<string>();

            // Without an open project, ImportFiles stays empty, so the caller imports nothing.
            if (OpenProID != null && OpenProID.Length > 0 && OfficeTab.Tabs.Count >= 0)
            {
                for (int i = 0; i < Filenames.Length; i++)
                {
                    // Reset for each chosen file. It records whether any open tab already shows
                    // that file.
                    bool flag = false;
                    for (int j = 0; j < OfficeTab.Tabs.Count; j++)
                    {
                        tabTemp = OfficeTab.Tabs[j];

                        Tag = tabTemp.Tag as string;
                        // A tab with no string Tag is treated as a project tab, as in the
                        // single-file overload.
                        if (Tag != null && Tag.Contains(Strings.MsgBoxStr.NonProjectDoc))
                        {
                            // Non-project tabs keep the full path in Name and are compared to it
                            // directly. A match selects the tab and runs Item_Click for it right
                            // away.
                            if (Filenames[i] == tabTemp.Name)
                            {
                                OfficeTab.SelectedTab = tabTemp;
                                Item_Click(new object(), new EventArgs());
                                _tabItem = tabTemp;
                                flag = true;
                                break;
                            }
                        }
                        else
                        {
                            // Project tabs keep a name relative to OpenProPath, and the joined
                            // path is compared exactly. For example, OpenProPath "D:\Pro\" and
                            // Name "a.docx" match "D:\Pro\a.docx", but a difference in case or
                            // separator does not.
                            if (OpenProPath + tabTemp.Name == Filenames[i])
                            {
                                _tabItem = tabTemp;
                                flag = true;
                                break;
                            }
                        }
                    }

                    // A file that matches no tab passes on to import. A file picked twice would be
                    // added twice.
                    if (flag == false)
                    {
                        ImportFiles.Add(Filenames[i]);
                    }
                }
            }

            // Only the last matched tab ends up selected, even when several chosen files were
            // already open.
            if (_tabItem != null)
                OfficeTab.SelectedTab = _tabItem;
        }

        /// <summary>
        /// Returns true only when FileName is already open as a project tab. Unlike the array
        /// overload, non-project tabs are skipped and nothing is selected.
        /// </summary>
        private bool CheckFileInProject(string FileName)
        {
            bool flag = false;

            if (OpenProID != null && OpenProID.Length > 0 && OfficeTab.Tabs.Count >= 0)
            {
                for (int j = 0; j < OfficeTab.Tabs.Count; j++)
                {
                    TabItem tabTemp = OfficeTab.Tabs[j];

                    string Tag = tabTemp.Tag as string;
                    if (Tag != null && Tag.Contains(Strings.MsgBoxStr.NonProjectDoc))
                    {
                        continue;
                    }
                    else
                    {
                        if (OpenProPath + tabTemp.Name == FileName)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }

            return flag;
        }

        #endregion

        #region 判断低版本Office文档是否打开

        /// <summary>
        /// 判断低版本Office文档是否打开
        /// </summary>
        private List<string> CheckFileVersion(List<string> ImportFiles)
        {
            // Collects the files that can be imported as they are, plus any converted copies.
            List<string> _files = new List<string>();
            // Old-format files are filtered and converted only under Office 2007. Any other
            // version returns the input list itself.
            if (VersionControl.Version == OfficeVersion.Office2007)
            {
                List<string> _ConvertFiles = new List<string>();
                if (ImportFiles.Count > 0)
                {
                    string FileExtention = null;
                    StringBuilder sb = new StringBuilder();

                    foreach (string FileName in ImportFiles)
                    {
                        // Files that no longer exist on disk are dropped without a message.
                        if (File.Exists(FileName))
                        {
                            FileExtention = Path.GetExtension(FileName);
                            // An extension not ending in 'x' in either case counts as old format.
                            // For example, ".doc" is old and ".DOCX" is new. A file with no
                            // extension has an empty extension and also counts as old.
                            if (!FileExtention.EndsWith("x") && !FileExtention.EndsWith("X"))  // 低版本
                            {
                                _ConvertFiles.Add(FileName);
                                // Builds a newline-separated list of the old-format files for the
                                // prompt.
                                sb.Append("\r\n" + FileName);
                            }
                            else
                            {
                                _files.Add(FileName);
                            }
                        }
                    }

                    if (_ConvertFiles.Count > 0)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        sb.Append("\r\n");
                        // 询问
                        DialogResult dlgRes;
                        // One file gets the singular question and several get the plural. Both
                        // replace the "{[n]}" placeholder with the file list.
                        if (_ConvertFiles.Count == 1)
                        {
                            dlgRes = PRMessageBox.Show(Strings.MsgBoxStr.AskForConvertMsg.Replace("{[n]}", sb.ToString()),
                                                       Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OKCancel,
                                                       MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            dlgRes =
                                PRMessageBox.Show(Strings.MsgBoxStr.AskForConvertMsg1.Replace("{[n]}", sb.ToString()),
                                                  Strings.MsgBoxStr.InformationTitleMsg,
                                                  MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        }
                        // If the user cancels, only the new-format files are returned and the old
                        // ones are not imported.
                        if (dlgRes == DialogResult.OK)
                        {
                            List<string> _ConvertList = new List<string>();

                            // 拷贝低版本文档到临时目录
                            try
                            {
                                string TempPath = null;
                                foreach (string FileName in _ConvertFiles)
                                {
                                    // Each target is the file name with "x" appended, placed in
                                    // the user's Templates folder. For example, "C:\in\report.doc"
                                    // becomes "<Templates>\report.docx".
                                    TempPath = Environment.GetFolderPath(Environment.SpecialFolder.Templates) 
                                        + "\\" + Path.GetFileName(FileName) + "x";
                                    if (File.Exists(TempPath))
                                    {
                                        // An existing file at the target path is deleted first, so
                                        // the conversion writes a fresh file.
                                        File.Delete(TempPath);
                                    }
                                    _ConvertList.Add(TempPath);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure while preparing the paths shows its message and
                                // returns only the new-format files.
                                PRMessageBox.Show(ex.Message,
                                                  Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                                  MessageBoxIcon.Asterisk);
                                return _files;
                            }
                            if (_ConvertList.Count > 0)
                            {
                                // Source and target arrays are passed in the same order. The
                                // converted paths join the result only when the call returns true,
                                // so on false every old-format file is dropped.
                                if (OfficeC.TransferVersionData(_ConvertFiles.ToArray(), _ConvertList.ToArray()) == true)
                                {
                                    _files.AddRange(_ConvertList);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The caller receives the same list instance it passed in.
                _files = ImportFiles;
            }

            return _files;
        }

        #endregion

        #endregion

        #region 功能区的“关于”

        /// <summary>
        /// Shows the generic About dialog with the product name and the registration details held
        /// by the form.
        /// </summary>
        private void PR_About_Click(object sender, EventArgs e)
        {
            GenericAbout dlg = new GenericAbout();

            WinAPI.SetForegroundWindow(Handle.ToInt32());
            // The product name fills both of the first two arguments. Username, Organization and
            // ProductID come from form members.
            dlg.ShowDialogWith(Strings.ConstVariablesStr.ProductName, Strings.ConstVariablesStr.ProductName,
                               Username, Organization, ProductID, false);
        }

        #endregion
    }
}
