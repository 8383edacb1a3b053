using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataStruct;
using DataControlUtility;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// The members the other parts of the form use and no part declares: start and licence state, the update
    /// arguments, the open project's tabs, and the project commands of the File menu.
    /// </summary>
    public partial class PowerReuseForm : Form
    {
        #region Members
        private System.ComponentModel.IContainer components;
        private DataStruct.VersionInfo VersionControl = new DataStruct.VersionInfo();

        // licence
        private string Username = "", Organization = "", ProductID = "", MachineID = "";
        private int ExpiryDays;
        private bool NotFirstTime, IsActivationCancel;

        // update: the product, its registry key, the caption of the download window and where the download goes
        private StringBuilder Product = new StringBuilder(DataStruct.Strings.ConstVariablesStr.ProductName);
        private StringBuilder PRRegistry = new StringBuilder("Software\\DralaRel\\PowerReuse");
        private StringBuilder Caption = new StringBuilder(DataStruct.Strings.MsgBoxStr.OnlineUpdatTitleMsg);
        private string UpdatesDstFile = Path.Combine(Path.GetTempPath(), "PowerReuseUpdate\\Setup.exe");
        private bool isUpdateClosePR;

        // start: started by Project Explorer, the project file of the command line, the first start of the user
        private bool IsPMOpen, IsPRFirstStart;
        private string UsePath;
        internal bool _IsStartForm;

        private DataStruct.ShareMemory SMData = new DataStruct.ShareMemory();
        private string Separate = DataStruct.Strings.ConstVariablesStr.SplitChart.ToString();
        private AskRegistry f;

        private ContentLibrary.LibraryForm LibraryForm;
        private FieldManager.FieldManager FieldManagerForm;
        private DataStruct.ShortCutKeyManager ISCManager;

        // document tabs and their menu
        private string PowerPointDocName = "", PreViewExcel = "";
        private bool IsPreViewing, ShowPPTMsg, Office07Close;
        private ContextMenuBar OfficeMenu = new ContextMenuBar();
        private ButtonItem DocItemsMenu = new ButtonItem("DocItemsMenu", "");
        private ButtonItem DocItemRename = DataStruct.Strings.PRMenuItems.Rename;
        private ButtonItem DocItemDelete = DataStruct.Strings.PRMenuItems.Delete;
        private ButtonItem DocItemCopy = DataStruct.Strings.PRMenuItems.CreateCopies;
        private ButtonItem DocItemAdd = DataStruct.Strings.PRMenuItems.AddtoPrj;

        // settings and the Data and Library tabs
        private bool IsShowTipForm = true, IsShowSaveDDMess = true, HasShowSaveProjTip;
        private bool GblCellValueChangeFlag, GblIsAddingRow;
        private string OldTreeNodeText, CellOldValue;
        private int SkipCount;
        private ActionType ExpType = ActionType.Success;
        private DataGridViewRow LastDGVRow;
        private object DGVTmp;
        private ButtonItem DGViewNamePopItem, DGViewValuePopItem, NavPanePopupItem, GlbNavMouseDownBtnItem;
        private Point PRPaneMouseClickPoint;
        private PRTreenode m_LastMouseOverNode;
        private TreeNode GblDragSourceNode;
        private Rectangle LibraryDragFrmMouseDown;
        private Point? DropItemPoint;
        #endregion

        /// <summary>UTF-16 bytes of a text, as the other program reads the published window handle.</summary>
        private byte[] Str2Arr(string s)
        {
            return new UnicodeEncoding().GetBytes(s);
        }

        /// <summary>Nothing is watched in this build: the messages between the two programs arrive through the window.</summary>
        private void StartWatch()
        {
        }

        #region Project
        /// <summary>
        /// Opens a project by its ID: the service checks it and answers its folder, whose project file is then
        /// opened as a file opened by the user.
        /// </summary>
        private void OpenProject(string ProjectID)
        {
            Acs = new ActionStruct();
            ParameterData = new ArrayList();
            ParameterData.Add(ProjectID);
            Acs.ActionID = ActionID.PR_OpenProject;
            Acs.ParameterData = ParameterData;
            Acs.ActionState = State.Request;
            Prs.ParseService(ref Acs);
            ReturnProjectResult returnProResult = Acs.Result as ReturnProjectResult;
            if (Acs.ActionState == State.Finished && returnProResult != null && Directory.Exists(returnProResult.ProjectPath))
            {
                string[] UseFiles = Directory.GetFiles(returnProResult.ProjectPath, "*" + DataStruct.Strings.ConstVariablesStr.ProjectExtension);
                if (UseFiles.Length > 0)
                {
                    OpenProjectByXML(UseFiles[0]);
                    return;
                }
            }
            ErrorMsg = Acs.Message as PRErrorMsg;
            WinAPI.SetForegroundWindow(Handle.ToInt32());
            PRMessageBox.Show(ShowErrorMsg(ErrorMsg) ? ErrorMsg.Msg : DataStruct.Strings.MsgBoxStr.OperationFailMsg,
                DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Closes the open project: asks whether to save changed documents (Cancel keeps the project open), closes
        /// its documents and tabs and empties the Data tab. True when no project is open any more.
        /// </summary>
        private bool CloseCurrentProject()
        {
            if (OpenProID == null || OpenProID.Length == 0)
                return true;
            List<string> ProjectFiles = new List<string>();
            foreach (TabItem Tab in OfficeTab.Tabs)
            {
                string[] Propertity = (Tab.Tag as string ?? "").Split('#');
                if (Propertity.Length > 1 && Propertity[1] == OpenProID)
                    ProjectFiles.Add(OpenProPath + Tab.Name);
            }
            if (OfficeC.IsProjectChanged(ProjectFiles.ToArray()))
            {
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                DialogResult Result = PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.AskForSaveCurProjectMsg,
                    DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (Result == DialogResult.Cancel)
                    return false;
                if (Result == DialogResult.Yes)
                    OfficeC.SaveProject();
            }
            if (IsPreViewing && PreViewItem != null)
            {
                OfficeC.CloseFile(PreViewItem.Name, false);
                OfficeTab.Tabs.Remove(PreViewItem);
                PreViewItem = null;
                IsPreViewing = false;
            }
            OfficeC.CloseProject();
            DisposeOfficeTab(true);
            // the service lets the project go (files it could not delete while open are deleted now)
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.PR_CloseProject;
            Acs.ActionState = State.Request;
            Prs.ParseService(ref Acs);
            OpenProID = null;
            OpenProPath = null;
            PowerPointDocName = "";
            DD_ClosePRPane();
            SetFormText();
            RefreshAllBars();
            ControlRemoveMarks();
            ShowOffice();
            return true;
        }

        /// <summary>
        /// Adds a tab for each document of a project: Name is the document's path in the project folder, Text its
        /// file name, Tag "order#projectID". With Select, the first added tab becomes the selected one.
        /// </summary>
        private void DisplayOfficeTab(List<DocumentRefInfo> ListDocRefInfo, string ProjectID, bool Select)
        {
            TabItem First = null;
            if (ListDocRefInfo != null)
            {
                foreach (DocumentRefInfo DocRefInfo in ListDocRefInfo)
                {
                    if (OfficeTab.Tabs[DocRefInfo.FileName] != null)
                        continue;
                    TabItem DocTab = new TabItem();
                    DocTab.Name = DocRefInfo.FileName;
                    DocTab.Text = Path.GetFileName(DocRefInfo.FileName);
                    DocTab.Tag = DocRefInfo.Order + "#" + ProjectID;
                    DocTab.MouseDown += new MouseEventHandler(this.DocTab_MouseDown);
                    DocTab.Click += new EventHandler(this.DocTab_Click);
                    OfficeTab.Tabs.Add(DocTab);
                    if (First == null) First = DocTab;
                }
            }
            if (Select && First != null)
                OfficeTab.SelectedTab = First;
            RefreshAllBars();
        }

        /// <summary>Shows the document container while a document tab is selected.</summary>
        private void ShowOffice()
        {
            OfficeC.Visible = OfficeTab.SelectedTab != null;
            OfficeC.BringToFront();
            OfficeC.Refresh();
        }

        /// <summary>
        /// Closes a document that is not in the project, asking whether to save it when Ask and it changed, and
        /// removes its tab.
        /// </summary>
        private ColseResult CloseNonProjectFile(string FileName, bool Ask)
        {
            bool Save = false;
            if (Ask && OfficeC.IsFileChanged(FileName))
            {
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                DialogResult Result = PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.AskForSaveFileMsg,
                    DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (Result == DialogResult.Cancel)
                    return ColseResult.UserCanceled;
                Save = Result == DialogResult.Yes;
            }
            if (!OfficeC.CloseFile(FileName, Save))
                return ColseResult.IOOccupied;
            TabItem Tab = OfficeTab.Tabs[FileName];
            if (Tab != null)
                OfficeTab.Tabs.Remove(Tab);
            ShowOffice();
            return ColseResult.Closed;
        }
        #endregion

        #region File menu
        private void PR_NewFile_Click(object sender, EventArgs e)
        {
            if (OpenProID == null || OpenProID.Length == 0)
                return;
            New_Files NewFiles = new New_Files(_OfficeVersion);
            WinAPI.SetForegroundWindow(Handle.ToInt32());
            if (NewFiles.ShowDialog() != DialogResult.OK)
                return;
            PM_NewProjectParameter NPP = new PM_NewProjectParameter();
            NPP.ProjectID = OpenProID;
            NPP.CommandType = NewProjectType.AddFile;
            NPP.WordCount = Convert.ToInt32(NewFiles.NewProInfo[0]);
            NPP.ExcelCount = Convert.ToInt32(NewFiles.NewProInfo[1]);
            NPP.PowerPointCount = Convert.ToInt32(NewFiles.NewProInfo[2]);
            Acs = new ActionStruct();
            ParameterData = new ArrayList();
            ParameterData.Add(NPP);
            Acs.ActionID = ActionID.Project_NewPF;
            Acs.ParameterData = ParameterData;
            Acs.ActionState = State.Request;
            Prs.ParseService(ref Acs);
            List<DocumentRefInfo> NewDocs = Acs.ActionState == State.Respond ? Acs.Result as List<DocumentRefInfo> : null;
            if (NewDocs != null && NewDocs.Count > 0)
            {
                OfficeC.Visible = true;
                DisplayOfficeTab(NewDocs, OpenProID, true);
                Refresh_prXplore();
            }
            else
            {
                ErrorMsg = Acs.Message as PRErrorMsg;
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                PRMessageBox.Show(ShowErrorMsg(ErrorMsg) ? ErrorMsg.Msg : DataStruct.Strings.MsgBoxStr.OperationFailMsg,
                    DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void PR_SaveProject_Click(object sender, EventArgs e)
        {
            if (OpenProID == null || OpenProID.Length == 0)
                return;
            if (!OfficeC.SaveProject())
            {
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.OperationFailMsg,
                    DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void PR_CloseProject_Click(object sender, EventArgs e)
        {
            if (CloseCurrentProject())
                Refresh_prXplore();
        }

        private void PR_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Folds the left pane away or back.</summary>
        private void PRSplitter_Click(object sender, EventArgs e)
        {
            PRPanel.Visible = !PRPanel.Visible;
        }

        /// <summary>
        /// Keeps the layout, then closes the project and the documents (Cancel in the save question keeps the
        /// window open); an update that waits for the window to close is released either way.
        /// </summary>
        private void PowerReuseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SavePowerReuseFormSetting();
            if (!ExitProcedure(true))
            {
                e.Cancel = true;
                isUpdateClosePR = false;
            }
            LauchUpdateExeEvent.Set();
        }
        #endregion

        #region Document tab menu
        /// <summary>
        /// A press on a document tab selects it; the right button opens the tab's menu: rename, copy and delete
        /// for a project document, add to project and close for another document.
        /// </summary>
        private void DocTab_MouseDown(object sender, MouseEventArgs e)
        {
            TabItem Tab = sender as TabItem;
            if (Tab == null)
                return;
            if (OfficeTab.SelectedTab != Tab)
                OfficeTab.SelectedTab = Tab;
            if (e.Button != MouseButtons.Right)
                return;
            if (DocItemsMenu.SubItems.Count == 0)
            {
                DocItemRename.Click += new EventHandler(PR_Rename_Click);
                DocItemCopy.Click += new EventHandler(CreateCopies_Click);
                DocItemDelete.Click += new EventHandler(PR_Delete_Click);
                DocItemAdd.Click += new EventHandler(Item_Click);
                DocItemsMenu.SubItems.AddRange(new BaseItem[] { DocItemRename, DocItemCopy, DocItemAdd, DocItemDelete });
                DocItemsMenu.DropDown.Closed += DocItemsMenu_PopupClose;
                OfficeMenu.Items.Add(DocItemsMenu);
            }
            bool NonProject = (Tab.Tag as string ?? "").Contains(DataStruct.Strings.MsgBoxStr.NonProjectDoc);
            DocItemRename.Visible = DocItemCopy.Visible = !NonProject;
            DocItemAdd.Visible = NonProject && OpenProID != null && OpenProID.Length > 0;
            DocItemDelete.Text = NonProject ? DataStruct.Strings.UIStr.BtnCloseText : DataStruct.Strings.UIStr.BtnDeleteText;
            DocItemsMenu.Popup(Control.MousePosition);
        }

        private void DocTab_Click(object sender, EventArgs e)
        {
            ShowOffice();
        }
        #endregion
    }
}
