/*
 * Runs the start-up sequence and keeps the Office document tabs, toolbars and library tree in step
 * with the open project. ShowStartForm handles registration, then calls PR_PRLoad to restore the
 * last session's UI and build the library tree, then lets the start dialog open a project. Service
 * calls go through the shared Acs/Prs fields: each call overwrites Acs and reads its ActionState
 * and Result. Tab Tag strings carry '#'-separated fields; field 0 is an order number and field 1
 * is compared with OpenProID, and tabs whose Tag contains NonProjectDoc are handled by full path.
 * The tab-changed handler is detached whenever tabs are removed in bulk and attached again
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Diagnostics;
using System.Drawing.Text;
using System.Net.NetworkInformation;

using DevComponents.DotNetBar;
using DevComponents.TreeGX;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Schedule;
using DevComponents.Tree;

using DataStruct;
using DataStruct.Strings;

using OfficeContainer;
using PRApplicationlib;
using ContentLibrary;
using ContentLibrary.Properties;

using DataControlUtility;


namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : Form
    {
        //启动窗体
        public void ShowStartForm()
        {

            // Registration runs first because its outcome, IsActivationCancel, decides whether the
            // program continues at all.
            RegistryFromStart();
            if (IsActivationCancel)
            {
                // Only an open project, meaning a non-null and non-empty OpenProID, is closed
                // before the process is terminated.
                if (OpenProID != null && !OpenProID.Equals(""))
                {
                    OfficeC.CloseProject();
                }
                this.Close();
                // Environment.Exit ends the process right away, so nothing after Close in this
                // branch or in the callers runs.
                System.Environment.Exit(0);
            }
            else
            {
                // PR_PRLoad can itself exit the process when the Office version check fails, so
                // the start dialog is never reached in that case.
                PR_PRLoad();

                // The start dialog is shown only when no project is set yet. An empty-string
                // OpenProID also skips it, because only null is tested here.
                if (OpenProID == null)
                {

                    StartForm stfrom = new StartForm(_OfficeVersion, IsPRFirstStart);
                    stfrom.Owner = this;
                    if (stfrom.ShowDialog() == DialogResult.OK)
                    {
                        // The dialog returns either a project ID or a file path, and IsProjectID
                        // tells which one was chosen.
                        if (stfrom.IsProjectID)
                            OpenProject(stfrom.ProjectID);
                        else
                        {
                            // The extension test is case-insensitive because of ToLower, so
                            // "Demo.USZ" is accepted just like "demo.usz".
                            if (stfrom.ProjectXMLPath.ToLower().EndsWith(".use") || stfrom.ProjectXMLPath.ToLower().EndsWith(".usz"))
                            {
                                OpenProjectByXML(stfrom.ProjectXMLPath);
                            }
                            else
                            {
                                // The main window is brought to the front before each message box
                                // so the box is not hidden behind Office windows; the same pattern
                                // appears throughout this class.
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.NotOurProjectFileMsg, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                    }
                }
            }
        }


        /**
                 * 处理PowerReuse加载时与上一次退出的一致
                 */
        private void PR_PRLoad()
        {

            // The tip checkbox mirrors the saved setting. The tip form itself opens only on a
            // start that is not the first one.
            PR_Tip.Checked = IsShowTipForm;
            if (!IsPRFirstStart)
            {
                if (IsShowTipForm)
                {
                    ShowTipForm();
                }
            }

            if (IsPRFirstStart)
            {
                // The post to the server is made only on the first start.
                postToServer();
            }


            #region 加载时根据office的版本调整界面

            // A failed Office version check closes the form and ends the process, so none of the
            // toolbar or tooltip setup below runs.
            if (CheckOfficeVersionForData())
            {
                tabControlPanel2.Enabled = true;
                PR_Lib.Enabled = true;
                InitLibraryTreeView();

                // MenuToolbarControl receives the node selected by InitLibraryTreeView, which is
                // the root when the tree loaded. It can be null when the library service did not
                // return a root.
                MenuToolbarControl((PRTreenode)this.LibrarytreeView.SelectedNode);
            }
            else
            {

                this.Close();
                System.Environment.Exit(0);
                return;
            }


            // The data-side menu and mark state are refreshed after the library side so both tabs
            // start consistent.
            DD_MenuToolbarControl();
            ControlRemoveMarks();

            // Each of these three buttons gets a tooltip body chosen by the selected tab. If
            // neither DataTab nor LibraryTab is selected, or the button is hidden, its tooltip is
            // left unchanged.
            if (btnItmNewFolder.Visible)
            {
                if (PRTab.SelectedTab == DataTab)
                {
                    superTooltip1.SetSuperTooltip(this.btnItmNewFolder, new SuperTooltipInfo(DataStruct.Strings.MsgBoxStr._PR_SupTooltip_NewFoderTitle, "", DataStruct.Strings.MsgBoxStr._PR_SupTooltip_DataNewFoderBody, null, null, eTooltipColor.Office2003));
                }
                else if (PRTab.SelectedTab == LibraryTab)
                {
                    superTooltip1.SetSuperTooltip(this.btnItmNewFolder, new SuperTooltipInfo(DataStruct.Strings.MsgBoxStr._PR_SupTooltip_NewFoderTitle, "", DataStruct.Strings.MsgBoxStr._PR_SupTooltip_LibraryNewFoderBody, null, null, eTooltipColor.Office2003));
                }
            }

            if (PR_InsertToFolder.Visible)
            {
                if (PRTab.SelectedTab == DataTab)
                {
                    superTooltip1.SetSuperTooltip(this.PR_InsertToFolder, new SuperTooltipInfo(DataStruct.Strings.MsgBoxStr._PR_SupTooltip_Insert2FoderTitle, "", DataStruct.Strings.MsgBoxStr._PR_SupTooltip_DataInsert2FoderBody, null, null, eTooltipColor.Office2003));
                }
                else if (PRTab.SelectedTab == LibraryTab)
                {
                    superTooltip1.SetSuperTooltip(this.PR_InsertToFolder, new SuperTooltipInfo(DataStruct.Strings.MsgBoxStr._PR_SupTooltip_Insert2FoderTitle, "", DataStruct.Strings.MsgBoxStr._PR_SupTooltip_LibraryInsert2FoderBody, null, null, eTooltipColor.Office2003));
                }
            }

            if (PR_InsetToDoc.Visible)
            {
                if (PRTab.SelectedTab == DataTab)
                {
                    superTooltip1.SetSuperTooltip(this.PR_InsetToDoc, new SuperTooltipInfo(DataStruct.Strings.MsgBoxStr._PR_SupTooltip_Insert2DocTitle, "", DataStruct.Strings.MsgBoxStr._PR_SupTooltip_DataInsert2DocBody, null, null, eTooltipColor.Office2003));
                }
                else if (PRTab.SelectedTab == LibraryTab)
                {
                    superTooltip1.SetSuperTooltip(this.PR_InsetToDoc, new SuperTooltipInfo(DataStruct.Strings.MsgBoxStr._PR_SupTooltip_Insert2DocTitle, "", DataStruct.Strings.MsgBoxStr._PR_SupTooltip_LibraryInsert2DocBody, null, null, eTooltipColor.Office2003));
                }
            }
            #endregion
        }

        private void prXplore_Click(object sender, EventArgs e)
        {
            StartprXplore();
        }

        /*
         * 打开prXplore
         */
        private int StartprXplore()
        {
            // FindPEWindow returns a handle greater than zero when a prXplore window already
            // exists; in that case no new process is started.
            int hWnd = GetWindowHandle.FindPEWindow();
            if (hWnd <= 0)
            {
                try
                {
                    Process proxplore1 = new Process();
                    // The executable is expected in the application's own start-up folder.
                    proxplore1.StartInfo.FileName = Path.Combine(Application.StartupPath, "prXplore.exe");
                    proxplore1.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    proxplore1.Start();
                    // WaitForInputIdle waits at most 10 seconds. The loop below then polls up to
                    // 100 times at 100 ms, so the window search can take about another 10 seconds.
                    proxplore1.WaitForInputIdle(10 * 1000);
                    for (int i = 0; i < 100; i++)
                    {
                        hWnd = GetWindowHandle.FindPEWindow();
                        if (hWnd > 0) break;
                        Thread.Sleep(100);
                    }
                }
                catch (Exception arg)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    // A launch failure, such as a missing exe, is shown to the user and the method
                    // then returns the handle value from before the launch attempt.
                    PRMessageBox.Show(arg.Message, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                WinAPI.SetForegroundWindow(hWnd);
            }
            // Callers get a positive handle on success and zero or less when no window was found.
            return hWnd;
        }

        //库
        private void PR_Lib_Click(object sender, EventArgs e)
        {
            // LibraryForm doubles as an open/closed flag. While it is non-null, another click only
            // activates the existing form instead of creating a second one.
            if (LibraryForm == null)
            {
                LibraryForm = new LibraryForm();
                LibraryForm.Owner = this;
                // The current library settings are saved before the library form runs and reloaded
                // after it, because that form can change the libraries the tree shows.
                SavePRLibrarySetting();

                WinAPI.SetForegroundWindow(this.Handle.ToInt32());

                LibraryForm.ShowDialogWith(Username, Organization, ProductID);


                // The tree is rebuilt and the field reset to null after ShowDialogWith returns, so
                // the next click creates a fresh form.
                InitLibraryTreeView();
                LibraryForm = null;
                LoadPRLibrarySetting();

                // The toolbar is recomputed for whichever tab is active, so its buttons match the
                // rebuilt library tree.
                if (this.PRTab.SelectedTab == DataTab)
                {
                    DD_MenuToolbarControl();
                }
                else
                {
                    MenuToolbarControl(LibrarytreeView.SelectedNode as PRTreenode);
                }

                this.bar1.Refresh();
            }
            else
            {
                LibraryForm.Activate();
            }
        }

        /*
         * office文档tab切换时， 检查是否有
         * 当Excel PreView时,做PreView的判断
         */
        private void OfficeTab_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
        {
            if (e.OldTab != null)
            {
                // A tab's Name holds the document's file name or path, and GetDocType infers the
                // Office type from it.
                DocType Type = PowerReuseUtilities.GetDocType(e.OldTab.Name);
                if (Type == DocType.Excel)
                {
                    // SendKey is sent to Excel whenever an Excel tab is being left.
                    OfficeC.SendKey();
                }
            }

            if (e.NewTab != null)
            {
                DocType Type = PowerReuseUtilities.GetDocType(e.NewTab.Name);
                if (Type == DocType.Excel)
                {
                    // While an Excel preview is active, switching is allowed only to the tab whose
                    // file name equals PreViewExcel. For example, with PreViewExcel "a.xls", a
                    // move to "b.xls" is cancelled and a message is shown.
                    if (OfficeC.IsExcelPreview())
                    {
                        if (Path.GetFileName(e.NewTab.Name) != PreViewExcel)
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.ExcelPreViewing, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }
                    }

                }
            }
        }

        /*
         * office文档tab切换时， 刷新
         */
        private void OfficeTab_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // A pending preview tab is torn down first, so the previewed copy does not stay open
            // once another tab is chosen.
            if (IsPreViewing)
            {
                if (PreViewItem != null)
                {
                    // The handler is detached so that removing the preview tab does not raise this
                    // handler again while it is still running.
                    this.OfficeTab.SelectedTabChanged -= this.OfficeTab_SelectedTabChanged;
                    string LibFileFullPath = PreViewItem.Name;
                    OfficeC.CloseFile(LibFileFullPath, false);
                    OfficeTab.Tabs.Remove(PreViewItem);
                    try
                    {
                        if (File.Exists(LibFileFullPath))
                        {
                            // The previewed file is a temporary copy and is deleted from disk
                            // after its tab is closed.
                            File.Delete(LibFileFullPath);
                        }
                    }
                    catch
                    {
                        // When the delete fails, the handler is reattached and ShowOffice is
                        // called here, and then execution continues below.
                        PreViewItem = null;
                        this.OfficeTab.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.OfficeTab_SelectedTabChanged);
                        ShowOffice();
                    }

                    PreViewItem = null;
                    // Detaching before attaching keeps exactly one subscription, even after the
                    // catch block already attached the handler once.
                    this.OfficeTab.SelectedTabChanged -= this.OfficeTab_SelectedTabChanged;
                    this.OfficeTab.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.OfficeTab_SelectedTabChanged);
                }
                IsPreViewing = false;
            }

            ControlRemoveMarks();

            DevComponents.DotNetBar.TabControl officeTabStrip = sender as DevComponents.DotNetBar.TabControl;
            if (officeTabStrip != null)
            {
                if (officeTabStrip.SelectedTab != null)
                {
                    // Both branches below need OpenProPath to be set, even the one for non-project
                    // documents, which does not use it.
                    if (officeTabStrip.SelectedTab.Name != null && OpenProPath != null)
                    {
                        string FilePath = null;
                        DocType dType = PowerReuseUtilities.GetDocType(officeTabStrip.SelectedTab.Name);

                        string Tag = officeTabStrip.SelectedTab.Tag as string;
                        // Non-project documents store their full path in Name and are displayed
                        // with the last argument false. Project documents store a path relative to
                        // OpenProPath and pass true.
                        if (Tag != null && Tag.Contains(DataStruct.Strings.MsgBoxStr.NonProjectDoc))
                        {
                            FilePath = officeTabStrip.SelectedTab.Name;
                            if (FilePath != null && File.Exists(FilePath))
                            {
                                if (OfficeC.DisplayOffice(FilePath, dType, OfficeC.Handle.ToInt32(), false))
                                { }
                                else
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.OfficeCouldNotDisplay
                                        , DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                    //delete invalid tab
                                    OfficeC.CloseFile(FilePath, false);
                                    OfficeTab.Tabs.Remove(officeTabStrip.SelectedTab);
                                    // When a document cannot be displayed, its tab is removed and
                                    // the method returns early, so ShowOffice and Refresh are
                                    // skipped for this change.
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // This is plain string concatenation, so OpenProPath must already end
                            // with a directory separator.
                            FilePath = OpenProPath + officeTabStrip.SelectedTab.Name;
                            if (FilePath != null && File.Exists(FilePath))
                            {
                                if (OfficeC.DisplayOffice(FilePath, dType, OfficeC.Handle.ToInt32(), true))
                                { }
                                else
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.OfficeCouldNotDisplay
                                        , DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                    //delete invalid tab
                                    OfficeC.CloseFile(FilePath, false);
                                    OfficeTab.Tabs.Remove(officeTabStrip.SelectedTab);
                                    return;
                                }
                            }

                            if ((dType == DocType.PowerPoint))
                            {
                                // PowerPointDocName is tracked only for project documents, never
                                // for non-project ones.
                                PowerPointDocName = FilePath;
                            }
                        }

                        if (dType == DocType.Excel)
                        {
                            // PreViewExcel keeps only the file name, which is what the
                            // tab-changing handler compares against.
                            PreViewExcel = System.IO.Path.GetFileName(FilePath);
                        }
                    }
                }
            }

            ShowOffice();
            this.Refresh();
        }

        //handle OfficeTab move
        private void OfficeTab_TabMoved(object sender, DevComponents.DotNetBar.TabStripTabMovedEventArgs e)
        {
        }

        /// <summary>
        /// Computes the order number for a new tab placed at TabIndex. It walks left to find the
        /// nearest project tab and returns that tab's order plus one, or 1 when there is none.
        /// </summary>
        private int GetFirstOrder(int TabIndex)
        {
            int FirstOrder = 1;
            if (TabIndex == 0)
                return FirstOrder;
            else
            {
                // Example: tabs [Tag "3#P1", non-project, new at index 2]. Index 1 is skipped as
                // non-project and index 0 gives 3 + 1 = 4.
                for (int i = TabIndex - 1; i >= 0; i--)
                {
                    //user create file already in dir
                    string TabTagString = OfficeTab.Tabs[i].Tag as string;
                    if (TabTagString == null || !TabTagString.Contains(DataStruct.Strings.MsgBoxStr.NonProjectDoc))
                    {
                        // Field 0 of a project tab's '#'-separated Tag is its order number.
                        string[] Propertity = (OfficeTab.Tabs[i].Tag).ToString().Split('#');
                        FirstOrder = Convert.ToInt32(Propertity[0]) + 1;
                        return FirstOrder;
                    }
                }

                return FirstOrder;
            }
        }

        /// <summary>
        /// Exit process
        /// </summary>
        /// <param name="NeedSave"></param>
        /// <returns></returns>
        private bool ExitProcedure(bool NeedSave)
        {

            //have opend project
            if (NeedSave == true && this.OpenProID != null && OpenProID.Length > 0)
            {
                // If CloseCurrentProject returns false, the method returns false and nothing is
                // closed, so the caller can abort the exit.
                if (CloseCurrentProject())
                {
                    #region close file

                    // DisposeOfficeTab(true) removes only the tabs tagged with the current
                    // OpenProID. The non-project tabs remain for the loop below.
                    OfficeC.CloseProject();
                    //关闭project也要关闭非项目文件
                    DisposeOfficeTab(true);
                    if (OfficeTab.Tabs.Count > 0)
                    {                        
                        int count = OfficeTab.Tabs.Count;
                        string TabTagString;
                        // Each pass looks at one tab, from the last to the first. Only
                        // changed non-project documents are closed and removed here, after asking
                        // whether to save.
                        for (int i = count; i > 0; i--)
                        {
                            // i runs from count down to 1, so i - 1 is the zero-based index.
                            // Walking backwards keeps removals from shifting tabs that are still
                            // to be visited.
                            DevComponents.DotNetBar.TabItem aTab = OfficeTab.Tabs[i - 1];
                            TabTagString = aTab.Tag as string;
                            if (TabTagString != null && TabTagString.Contains(DataStruct.Strings.MsgBoxStr.NonProjectDoc))
                            {
                                if (OfficeC.IsFileChanged(aTab.Name))
                                {
                                    bool save = false;
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    DialogResult dr = DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.AskForSaveFileMsg
                                        , DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                    if (dr == DialogResult.Yes)
                                    {
                                        save = true;
                                    }

                                    OfficeC.CloseFile(aTab.Name, save);
                                    // Unchanged non-project tabs are not removed here and are left
                                    // for CloseOffices to deal with.
                                    OfficeTab.Tabs.Remove(aTab);
                                }
                            }
                        }
                    }

                    // CloseOffices runs last, after every per-file save prompt has been answered.
                    OfficeC.CloseOffices(NeedSave);
                    return true;
                    #endregion
                }
                else
                    return false;
            }
            else //no opend project
            {
                OfficeC.CloseOffices(NeedSave);
                DisposeOfficeTab(false);
                
                return true;
            }
        }

        /// <summary>
        ///取项目文件
        /// </summary>
        /// <param name="ProjectID">项目ID</param>
        /// <returns>文件文档列表</returns>
        private List<DocumentRefInfo> GetDocList(string ProjectID)
        {
            // Returns null when the service does not report OK; in that case the failure is stored
            // in ErrorMsg.
            List<DocumentRefInfo> ListDocRefInfo = null;
            PM_ProjectCommandParameter PM_CommandParameter = new PM_ProjectCommandParameter();
            PM_CommandParameter.ProjcetID = ProjectID;

            // Acs and ParameterData are shared fields, so this call replaces whatever an earlier
            // request left in them.
            Acs = new ActionStruct();
            ParameterData = new System.Collections.ArrayList();
            Acs.ActionID = ActionID.PM_ProjectOperate_DocList_Get;
            ParameterData.Add(PM_CommandParameter);
            Acs.ParameterData = ParameterData;
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == DataStruct.State.OK)
            {
                ListDocRefInfo = Acs.Result as List<DocumentRefInfo>;
            }
            else
            {
                ErrorMsg = Acs.Message as PRErrorMsg;
            }

            return ListDocRefInfo;
        }

        private List<ProjectInfo> GetRecentProject()
        {
            List<ProjectInfo> ListPI = null;

            Acs = new ActionStruct();

            Acs.ActionID = ActionID.ProjectOpenWindowRecentProjectListGet;
            // The state is reset so that only an explicit OK from this call is treated as success.
            // No parameter data is sent for this request.
            Acs.ActionState = default(DataStruct.State);

            Prs.ParseService(ref Acs);

            if (Acs.ActionState == DataStruct.State.OK)
            {
                ListPI = Acs.Result as List<ProjectInfo>;
            }

            // Null is returned when the service does not report OK.
            return ListPI;
        }

        //按 ProjcetXML 文档排列项目文件
        private List<string> OrderProjFiles(List<DocumentRefInfo> ListDocRefinfo, string ProjPath)
        {
            List<string> ListImpDoc = new List<string>();
            // The result is empty, not null, when the list or ProjPath is missing.
            if (ListDocRefinfo != null && ListDocRefinfo.Count > 0 && ProjPath != null)
            {
                string FullFN;
                foreach (DocumentRefInfo DocRefInfo in ListDocRefinfo)
                {
                    // Paths are joined without a separator, so ProjPath must end with one. For
                    // example, "C:\\P\\" + "a.doc" gives "C:\\P\\a.doc".
                    FullFN = ProjPath + DocRefInfo.FileName;
                    ListImpDoc.Add(FullFN);
                }
            }

            return ListImpDoc;
        }

        //将导入的文档追加到已有的文档list 后面并置于back ground
        private bool ImportDoc(String ProjectID, List<string> ImpDocs)
        {
            // Returns false only when the ID or the list of names is missing. It returns true even
            // if the project has no documents, in which case no tab is shown.
            if (ProjectID != null && ProjectID.Length > 0 && ImpDocs != null && ImpDocs.Count > 0)
            {
                List<DocumentRefInfo> ListDocRefinfo = GetDocList(ProjectID);
                if (ListDocRefinfo != null && ListDocRefinfo.Count > 0)
                {
                    List<DocumentRefInfo> newListDocRefinfo = new List<DocumentRefInfo>();
                    int i;
                    // The server's document order is kept. Each matching name is removed from
                    // ImpDocs, so one entry matches at most one document, and the caller's list is
                    // left holding only the names that did not match.
                    foreach (DocumentRefInfo DocRefInfo in ListDocRefinfo)
                    {
                        for (i = 0; i < ImpDocs.Count; i++)
                        {
                            if (DocRefInfo.FileName == ImpDocs[i])
                            {
                                newListDocRefinfo.Add(DocRefInfo);
                                ImpDocs.RemoveAt(i);
                                break;
                            }
                        }
                    }

                    // The matched documents are handed to DisplayOfficeTab together with the
                    // project ID.
                    DisplayOfficeTab(newListDocRefinfo, ProjectID, true);
                }

                return true;
            }
            else return false;
        }

        private void DisposeOfficeTab(bool OnlyProject)
        {
            // The handler is detached so that bulk tab removal does not run the tab-changed logic
            // once per tab. It is attached again at the end.
            this.OfficeTab.SelectedTabChanged -= new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.OfficeTab_SelectedTabChanged);
            if (OnlyProject)
            {
                if (OfficeTab.Tabs.Count > 0)
                {
                    ArrayList TabsForDispose = new ArrayList();
                    foreach (DevComponents.DotNetBar.TabItem OpenedTab in OfficeTab.Tabs)
                    {
                        if (OpenedTab.Tag != null)
                        {
                            // Field 1 of the '#'-separated Tag holds the owning project ID. Tags
                            // with fewer than two fields, including non-project tabs without '#',
                            // are kept.
                            string[] Propertity = OpenedTab.Tag.ToString().Split('#');
                            if (Propertity.Length > 1)
                            {
                                if (Propertity[1] == OpenProID)
                                    TabsForDispose.Add(OpenedTab);
                            }
                        }
                    }

                    // Matching tabs are gathered first and removed in a second pass, so the Tabs
                    // collection is not changed while foreach walks it.
                    if (TabsForDispose.Count > 0)
                    {
                        for (int i = 0; i < TabsForDispose.Count; i++)
                        {
                            DevComponents.DotNetBar.TabItem aTab = TabsForDispose[i] as DevComponents.DotNetBar.TabItem;

                            OfficeTab.Tabs.Remove(aTab);
                        }
                    }
                }
            }
            else
            {
                if (OfficeTab.Tabs.Count > 0)
                {
                    OfficeTab.Tabs.Clear();

                    // A throwaway tab is added and removed right after Clear, which leaves the
                    // strip empty.
                    DevComponents.DotNetBar.TabItem tabItem1 = new DevComponents.DotNetBar.TabItem();
                    OfficeTab.Tabs.Add(tabItem1);
                    OfficeTab.Tabs.Remove(tabItem1);
                }
            }
            this.OfficeTab.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.OfficeTab_SelectedTabChanged);
            this.Refresh();
        }

        /*
        *RefreshAllBars
        * 根据是否有否打开过project 来刷新 工具条与右键菜单
        * 按照文档型 修改了控制权限
        */
        private void RefreshAllBars()
        {
            // Toolbar and menu states depend on whether a project is open, and, when one is, on
            // the tabs that are open.
            if (OpenProID != null && OpenProID.Length > 0)
            {
                PR_NewFile.Enabled = true;
                PR_Properties.Enabled = true;
                PR_SaveProject.Enabled = true;
                (PR_FM).Enabled = PR_CloseProject.Enabled= true;
                PR_Backup.Enabled = true;
                PR_Restore.Enabled = true;
                // Rename stays disabled in this branch, and Delete is disabled on every path
                // below.
                PR_Rename.Enabled = false;
                PR_Import.Enabled = true;
                PR_Export.Enabled = true;
                PR_ExportProject.Enabled = true;
                PR_OpenFile.Enabled = true;
                if (OfficeTab.Tabs.Count > 0 && OfficeTab.SelectedTab != null)
                {
                    string TabTagString = OfficeTab.SelectedTab.Tag as string;
                    // When the only open tab is a non-project document, there is no project file
                    // to export, so the export buttons are turned off.
                    if (OfficeTab.Tabs.Count == 1 && TabTagString != null && TabTagString.Contains(DataStruct.Strings.MsgBoxStr.NonProjectDoc))
                    {
                        PR_Delete.Enabled = false;
                        PR_ExpCurrentFile.Enabled = false;
                        PR_ExpAllFiles.Enabled = false;
                    }
                    else
                    {
                        PR_ExpCurrentFile.Enabled = true;
                        PR_ExpAllFiles.Enabled = true;
                        PR_Delete.Enabled = false;
                        (btnItmNewFolder).Enabled = PR_btnNewFolder.Enabled = true;
                        PRNavigationPane.Enabled = true;
                        // New-field buttons are enabled only when the navigation pane already has
                        // at least one item.
                        if (PRNavigationPane.Items.Count > 0)
                        {
                            (btnItmNewField).Enabled = PR_btnNewField.Enabled = true;
                        }
                    }
                    PR_Convert2Static.Enabled = true;
                }
                else
                {
                    PR_Delete.Enabled = false;
                    PR_ExpAllFiles.Enabled = false;
                    PR_ExpCurrentFile.Enabled = false;
                    PR_Convert2Static.Enabled = false;
                }

                PR_TSave.Enabled = true;
                PRNavigationPane.Enabled = true;
                (btnItmNewFolder).Enabled = PR_btnNewFolder.Enabled = true;
            }
            else //no project is opening
            {
                PR_NewFile.Enabled = false;
                PR_Properties.Enabled = false;
                PR_SaveProject.Enabled = false;
                (PR_FM).Enabled = PR_CloseProject.Enabled = false;
              
                PR_Backup.Enabled = false;
                
                PR_Rename.Enabled = false;
                PR_Import.Enabled = false;
                PR_Export.Enabled = false;
                PR_ExportProject.Enabled = false;
                PR_ExpCurrentFile.Enabled = false;
                PR_ExpAllFiles.Enabled = false;
                PR_Delete.Enabled = false;
                PR_OpenFile.Enabled = false;
                PR_TSave.Enabled = false;
                PRNavigationPane.Enabled = false;
                (btnItmNewFolder).Enabled = PR_btnNewFolder.Enabled = false;
                (btnItmNewField).Enabled = PR_btnNewField.Enabled = false;
                (PR_NewItem).Enabled = PR_btnNewItem.Enabled = false;
                (PR_Copy).Enabled = PR_TCopy.Enabled = false;
                (PR_Cut).Enabled = PR_TCut.Enabled = false;
                (PR_Paste).Enabled = PR_TPaste.Enabled = false;
                PR_PasteShortcut.Visible = false;
                PR_OpenItem.Enabled = false;
                (PR_Insert_Doc).Enabled = PR_InsetToDoc.Enabled = false;
                (PR_Insert_Folder).Enabled = PR_InsertToFolder.Enabled = false;

                PR_OpenField.Enabled = false;
                PR_DataEdit.Enabled = false;
                PR_RemoveMarks.Enabled = false;
                PR_DeleteField.Enabled = false;

                // With no project open, the library tab still recalculates its own buttons from
                // the selected library node.
                if (PRTab.SelectedTab == LibraryTab)
                {
                    TreeNode treenode = LibrarytreeView.SelectedNode;

                    PRTreenode node = treenode as PRTreenode;
                    MenuToolbarControl(node);
                }

                PR_Convert2Static.Enabled = false;
            }
        }
        /*
       * 用于本电脑打开的库view
       */
        public void InitLibraryTreeView()
        {
            // The tree is rebuilt from scratch on each call: existing nodes are cleared before the
            // service fills the new root.
            LibrarytreeView.Nodes.Clear();
            TreeNode root = new PRTreenode(PRNodeType.Root, DataStruct.Strings.MsgBoxStr._CL_RootNodeTxt, "", "", "");

            ShareDataOperatorParam sp = new ShareDataOperatorParam();

            sp.OperateMode = ShareDataOperatorMode.GetLibraryInfo;

            sp.RootTreeNode = root as PRTreenode;

            Acs = new ActionStruct();
            Acs.ActionID = ActionID.ShareDataGetLibrayInfoOperate;
            Acs.Message = "";
            // The state starts as NG, so only an explicit OK from the service counts as success.
            Acs.ActionState = DataStruct.State.NG;
            Acs.ParameterData = sp;

            // A new PRService replaces the shared Prs, so later service calls in this class use
            // this instance.
            Prs = new PRService();
            Prs.ParseService(ref Acs);

            if (Acs.ActionState == DataStruct.State.OK)
            {
                if (Acs.Result != null)
                {
                    TreeNode t = Acs.Result as TreeNode;
                    PRTreenode treenode = t as PRTreenode;
                    if (treenode != null)
                    {
                        // The returned node is forced to the Root type, then expanded, sorted with
                        // TreeViewSorter and selected, so callers can rely on SelectedNode being
                        // the root.
                        treenode.NodeType = PRNodeType.Root;
                        LibrarytreeView.Nodes.Add(treenode);
                        LibrarytreeView.Nodes[0].ImageIndex = 0;
                        LibrarytreeView.Nodes[0].Expand();
                        LibrarytreeView.TreeViewNodeSorter = new TreeViewSorter();
                        LibrarytreeView.Sort();
                        //选中第一个结点
                        LibrarytreeView.SelectedNode = LibrarytreeView.Nodes[0];


                        List<TreeNode> tnList = null;
                        string s = null;
                        DataStruct.ActionID Type = DataStruct.ActionID.ShareDataGetLibrayInfoOperate;

                        // CheckItemFile checks the tree's item files. The deletion error is shown
                        // only when it returns true and also reports a non-empty message in s.
                        if (ContentLibraryUtility.CheckItemFile(ref t, ref tnList, Type, out s))
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            if (!string.IsNullOrEmpty(s))
                                DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._Error_DeleteItemFromHardDisk, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }

                // Library settings are reloaded only after a successful service call, which
                // includes the case where the result was null.
                LoadPRLibrarySetting();
            }
        }
    }
}
