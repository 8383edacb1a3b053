/*
 * Runs a project explorer window in which a tree holds a root node, project nodes (level 1, tagged
 * with ProjectInfo) and document nodes (level 2), and a list view shows the documents of a
 * project. Menu and toolbar handlers either fill an ActionStruct request (action id, Request
 * state, parameters), pass it to PRService.ParseService and read back ActionState, Result and
 * Message, or, when GetWindowHandle.GetPowerReuseHandle finds another window, send it a command
 * string instead. The constructor checks the Office version and the service load, and only then
 * does the Load handler fetch the projects, publish the window handle in shared memory and build
 * the tree. Acs, CurProID, ErrorMsg and AppType are fields that each handler overwrites before
 * use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;

using PRApplicationlib;
using DataStruct;
using DevComponents.DotNetBar;
using DataControlUtility;

using ProductKey;

namespace Project_Manager
{
    public partial class ProjectExplorer : System.Windows.Forms.Form
    {
        private DataStruct.COPYDATASTRUCT MsgStruct;
        /// <summary>
        /// Delimiter placed between the parts of command strings, for example the ActionID number,
        /// then Separate, then a project id, when a command is forwarded to another window.
        /// </summary>
        public string Separate = Strings.ConstVariablesStr.SplitChart.ToString();

        #region -----------------Variables--------------
        DevComponents.DotNetBar.ContextMenuBar TViewMenu0;
        DevComponents.DotNetBar.ContextMenuBar TViewMenu1;
        DevComponents.DotNetBar.ContextMenuBar TViewMenu2;

        DevComponents.DotNetBar.ButtonItem TMenuItem0;
        DevComponents.DotNetBar.ButtonItem TMenuItem1;
        DevComponents.DotNetBar.ButtonItem TMenuItem2;
        DevComponents.DotNetBar.ButtonItem LVMenuItem1;
        DevComponents.DotNetBar.ButtonItem LVMenuItem2;
        DevComponents.DotNetBar.ButtonItem LVMenuItem0;

        DevComponents.DotNetBar.ContextMenuBar LViewBlankMenu;
        DevComponents.DotNetBar.ContextMenuBar LViewItemMenu;
        DevComponents.DotNetBar.ContextMenuBar LViewHeaderMenu;

        //sure whether tview or lview menuitem clicked 
        private bool HeaderTag = false;
        /// <summary>
        /// Tracks whether the left panel is shown; expandableSplitter1_Click flips it together with
        /// panelExLeft.Visible, so the two must be changed as a pair.
        /// </summary>
        private bool HadExpande = true;
        private bool HasPasted = false;
        //general variables
        private DataStruct.ActionStruct Acs;
        /// <summary>
        /// Office version copied from OfficeVer in the constructor and passed to the NewProject and
        /// New_Files dialogs; it stays None if the service load fails.
        /// </summary>
        private DataStruct.OfficeVersion _OfficeVersion = OfficeVersion.None;
        private ArrayList ParameterData;

        private System.Windows.Forms.TreeViewEventArgs SelectEventArgs;

        //some variables for projects
        private string CurProID = null;
        private string ReNameProjID = null;
        private string ReNamedText = null;
        private string OrgNodeText = null;
        private DataStruct.ProjectInfo CurProInfo = null;
        private string OrgProPath = null;
        private TreeNode OperateProNode = null;
        private TreeNode ReNameNode = null;
        private DataStruct.VersionInfo OfficeVer = new VersionInfo();
        /// <summary>
        /// List returned by the New_Files dialog; its first three entries are joined into the
        /// AddFID command string and the whole list goes to ProjAddNewFiles.
        /// </summary>
        private ArrayList NewFCount = null;
        private DevComponents.DotNetBar.ButtonItem _ButtonView = null;

        /// <summary>
        /// Project node used in place of the tree selection when the list view is focused and the
        /// tree selection is not the project itself, as in MN_Export_Click and MN_New_Click.
        /// </summary>
        private TreeNode SelProjNode = null;
        //the next 3 lines: used to drag and drop files
        private TreeNode DragNode = null;
        private TreeNode DropProjNode = null;
        private TreeNode TempDropNode = null;

        //the next 3 lines: cut 
        private TreeNode CutFileNode = null;
        private TreeNode CutLVItemNode = null;
        /// <summary>
        /// Records whether the pending cut came from the tree or from the list view.
        /// </summary>
        private CutType CutTVorLV = CutType.None;

        private int SkipNum = 0;

        /// <summary>
        /// Its 200 ms interval and its Tick handler are set in the constructor, but only when the
        /// service load succeeds.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Checked in MN_New_Click: with a level 2 document selected, new files are added only when
        /// this equals TViewNodeLeve.ProjectNode.
        /// </summary>
        private TViewNodeLeve CurrentNodeLeve = TViewNodeLeve.None;
        #endregion

        #region -----------------Controls--------------
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        private DevComponents.DotNetBar.ButtonItem buttonItem7;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.PanelEx panelExRight;
        private DevComponents.DotNetBar.PanelEx panelExLeft;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem MN_File;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem PMT_New;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.ButtonItem MN_New;
        private DevComponents.DotNetBar.ButtonItem MN_Open;
        private DevComponents.DotNetBar.ButtonItem MN_Export;
        private DevComponents.DotNetBar.ButtonItem MN_Rename;
        private DevComponents.DotNetBar.ButtonItem MN_Properties;
        private DevComponents.DotNetBar.ButtonItem MN_Exit;
        private DevComponents.DotNetBar.ButtonItem MN_Edit;
        private DevComponents.DotNetBar.ButtonItem MN_Cut;
        private DevComponents.DotNetBar.ButtonItem MN_Copy;
        private DevComponents.DotNetBar.ButtonItem MN_Paste;
        private DevComponents.DotNetBar.ButtonItem MN_Tools;
        private DevComponents.DotNetBar.ButtonItem MN_Help;
        private DevComponents.DotNetBar.ButtonItem MN_Tools_Backup;
        private DevComponents.DotNetBar.ButtonItem MN_Tools_Restore;
        private DevComponents.DotNetBar.ButtonItem MN_Help_Help;
        private DevComponents.DotNetBar.ButtonItem MN_Help_About;
        private System.Windows.Forms.TreeView treeView1;
        private DataControlUtility.Controls.ListViewEx listViewEx1;
        public System.Windows.Forms.ColumnHeader Version;
        public System.Windows.Forms.ColumnHeader DateModified;
        public System.Windows.Forms.ColumnHeader Comments;
        private System.Windows.Forms.ImageList imageListDrag;
        private DevComponents.DotNetBar.ButtonItem PMT_Open;
        private DevComponents.DotNetBar.ButtonItem PMT_Cut;
        private DevComponents.DotNetBar.ButtonItem PMT_Copy;
        private DevComponents.DotNetBar.ButtonItem PMT_Paste;
        private DevComponents.DotNetBar.ButtonItem MN_Import;
        private DevComponents.DotNetBar.ButtonItem PM_ImportProject;
        private DevComponents.DotNetBar.ButtonItem PM_ImportFile;
        private DevComponents.DotNetBar.ButtonItem PM_NewFile;
        private DevComponents.DotNetBar.ButtonItem PM_NewProject;
        private DevComponents.DotNetBar.ButtonItem PM_ExProject;
        private DevComponents.DotNetBar.ButtonItem PM_ExportFiles;
        private DevComponents.DotNetBar.ButtonItem PM_ExportFile;
        private System.Windows.Forms.ImageList Img48;
        private System.Windows.Forms.ImageList Img32;
        private System.Windows.Forms.ImageList Img16;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ButtonItem MN_Delete;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.Bar bar3;
        private System.Windows.Forms.Label StatusLab;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        private event MessageHandle DealMessage;
        /// <summary>
        /// Built without a window handle for the constructor's service load, then replaced in
        /// ProjectManager_Load by one built with this form's handle.
        /// </summary>
        PRApplicationlib.PRService Prs = new PRApplicationlib.PRService();
        private string PROpenedPrjID = null;

        /// <summary>
        /// Shared memory of type ShareMemoryPE, into which ProjectManager_Load writes the text of
        /// this form's window handle.
        /// </summary>
        private DataStruct.ShareMemory SharePEHandle = new DataStruct.ShareMemory();

        /// <summary>
        /// Holds the last failure message from the service; handlers read it from Acs.Message and
        /// pass it to ShowErrorMsg to choose between its text and a generic message.
        /// </summary>
        private DataStruct.PRErrorMsg ErrorMsg = new PRErrorMsg();
        /// <summary>
        /// Kept as a field, so a value left from an earlier export would survive; MN_Export_Click
        /// sets it back to None after each successful export.
        /// </summary>
        DataStruct.ActionType AppType = new DataStruct.ActionType();

        /// <summary>
        /// Set in ProjectManager_Load from HasRegistered.
        /// </summary>
        private bool Registered = false;
        private int ExpiryDays = 0;
        /// <summary>
        /// Shown by the About dialog; HasRegistered overwrites it, along with Organization and
        /// ProductID, through the ref arguments of ReadProductKeyFrom.
        /// </summary>
        private string Username = Strings.UIStr.NonActUserTxt;
        private string Organization = "";
        private string ProductID = "";
        private string[] Info = null;
        private OlderCutNode HasCutNodeItem = new OlderCutNode();
        private bool IsNomal = false;

        private DevComponents.DotNetBar.ButtonItem ButtonView
        {
            get { return _ButtonView; }
            set { _ButtonView = value; }
        }

        #region-----------------Constructor---------------
        /// <summary>
        /// Stops the process with exit code 0 if no Office version is found, or if the LoadSrvID
        /// request fails with a message flagged IsShowMsg. When it fails with IsShowMsg false, a
        /// load-failure message is shown and the form still opens, but the timer and toolbar icons
        /// are not set up. When the result is not a PRErrorMsg, nothing is shown.
        /// </summary>
        public ProjectExplorer()
        {
            InitializeComponent();

            // OfficeVer is built in its field initializer, before this constructor body runs, so
            // its Version is already known here.
            if (OfficeVer.Version == OfficeVersion.None)
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr.MicrosoftOfficeDoNotInstalled, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Environment.Exit(0);
            }

            // LoadSrvID is sent with an empty, non-null parameter list, unlike LoadID in the Load
            // handler, which sends null.
            ArrayList Parameter = new ArrayList();

            Acs = new ActionStruct();
            Acs.ActionID = ActionID.LoadSrvID;
            Acs.ActionState = DataStruct.State.Request;
            Acs.ParameterData = Parameter;
            // ParseService takes the struct by ref and reports the outcome in it; only
            // State.Finished counts as success.
            Prs.ParseService(ref Acs);
            if (Acs.ActionState != State.Finished)
            {
                ErrorMsg = Acs.Message as DataStruct.PRErrorMsg;
                if (ErrorMsg != null)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    // Only a message flagged IsShowMsg ends the process after it is shown;
                    // otherwise the generic LoadFailMsg is shown and construction goes on.
                    if (ErrorMsg.IsShowMsg)
                    {
                        PRMessageBox.Show(ErrorMsg.Msg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        PRMessageBox.Show(Strings.MsgBoxStr.LoadFailMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                // The timer is wired here but not started; it runs only when other code calls
                // Start.
                timer.Interval = 200;
                timer.Tick += new EventHandler(timer_Tick);

                // The Office version comes from OfficeVer, which read it from the registry when it
                // was built.
                _OfficeVersion = OfficeVer.Version;
                SetToolBarIcon();
            }

        }
        #endregion

        /// <summary>
        /// Fills a VerifyCondition from the c-prefixed constants and asks ProductKeyUtils to read
        /// the stored key for the product name at sProductName[cProductName]. The call also writes
        /// ExpiryDays, Username, Organization and ProductID through ref arguments, so those fields
        /// change whatever the result.
        /// </summary>
        private bool HasRegistered()
        {
            ProductKeyUtils.VerifyCondition vc = new ProductKeyUtils.VerifyCondition();
            vc.NeedVerify = true;
            vc.MajorVersion = cMajorVer;
            vc.Language = cLanguage;
            vc.OEM = cOEM;
            vc.ProductName = cProductName;
            vc.MinorVersion = cMinorVer;

            return (bool)(ProductKeyUtils.ReadProductKeyFrom(ProductKeyUtils.sProductName[cProductName], ref ExpiryDays,
                                                    vc, ref Username, ref Organization, ref ProductID));
        }

        #region-------------Form Load---------------------
        /// <summary>
        /// Sets the fonts, records registration, recreates the service with this window's handle
        /// and requests the project list (LoadID). The root node is added only when that request
        /// finishes, so after a failed load the tree is empty; other handlers check Nodes.Count for
        /// that case.
        /// </summary>
        private void ProjectManager_Load(object sender, EventArgs e)
        {
            treeView1.Font = listViewEx1.Font = DataStruct.Strings.ConstVariablesStr.PRFont;

            Registered = HasRegistered();

            // Rebuilt here because the window handle passed to the service is only used from the
            // Load handler onward.
            Prs = new PRApplicationlib.PRService(this.Handle.ToInt32());

            Acs = new ActionStruct();
            ParameterData = new ArrayList();
            List<ProjectInfo> ProjectBaseInfor = new List<ProjectInfo>();
            Acs.ActionID = ActionID.LoadID;
            Acs.ActionState = DataStruct.State.Request;
            Acs.ParameterData = null;
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == State.Finished)
            {
                int ret;
                // Init returns 0 on success; only then is this form's handle written, as text
                // converted by Str2Arr, into the ShareMemoryPE block.
                ret = SharePEHandle.Init(ShareMenmoryType.ShareMemoryPE);
                if (ret == 0)
                {
                    IntPtr Handle;
                    Handle = this.Handle;
                    // The length written is whatever Str2Arr returns.
                    byte[] data = Str2Arr(Handle.ToString());
                    ret = SharePEHandle.Write(data, data.Length);
                    if (ret == 0)
                    {
                    }
                    else
                    {

                    }
                }
                else
                {

                }

                // The root uses image index 7 in both the normal and the selected state.
                TreeNode Root = new TreeNode(Strings.ConstVariablesStr.ProjectTreeRootNode, 7, 7);
                treeView1.Nodes.Add(Root);

                // The result is cast with as, so a missing result or one of another type leaves
                // the tree with only the root.
                if (Acs.Result != null)
                {
                    ProjectBaseInfor = Acs.Result as List<ProjectInfo>;
                    if (ProjectBaseInfor != null)
                    {
                        BuidTree(ProjectBaseInfor);
                    }
                }

                Root.Expand();
            }
        }
        #endregion

        #region-------------------toolbar buttons---------------------
        /// <summary>
        /// Shows or hides the left panel on each click, with HadExpande recording the current
        /// state.
        /// </summary>
        private void expandableSplitter1_Click(object sender, EventArgs e)
        {
            if (HadExpande)
            {
                panelExLeft.Visible = false;
                HadExpande = false;
            }
            else
            {
                panelExLeft.Visible = true;
                HadExpande = true;
            }
        }

        /// <summary>
        /// Passes the registration details filled in by HasRegistered (Username, Organization,
        /// ProductID) to the About dialog.
        /// </summary>
        private void MN_Help_About_Click(object sender, System.EventArgs e)
        {
            GenericAbout g1 = new GenericAbout();
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            g1.ShowDialogWith(Strings.ConstVariablesStr.ProductName, "Project Explorer", Username, Organization, ProductID, false);
        }

        /// <summary>
        /// Opens the compiled help file found in the application's startup folder at the
        /// Project_Explorer topic, with the desktop window as owner.
        /// </summary>
        private void MN_Help_Help_Click(object sender, EventArgs e)
        {
            WinAPI.HtmlHelp(WinAPI.GetDesktopWindow(), Application.StartupPath + @"\PowerReuse.chm", 0, @"Project_Explorer.htm");
        }

        /// <summary>
        /// Backup uses the Restore form opened with ProcessFormType.NomalProcess; unlike Restore,
        /// it does not reload the tree afterwards.
        /// </summary>
        private void MN_Tools_Backup_Click(object sender, EventArgs e)
        {
            Restore f = new Restore(ProcessFormType.NomalProcess, false);
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            f.ShowDialog();
        }

        /// <summary>
        /// When another window is found, the restore is handed to it and only the tree's root is
        /// selected and expanded here. Otherwise the Restore form runs here and the project list is
        /// fetched again with LoadID to rebuild the tree from scratch.
        /// </summary>
        private void MN_Tools_Restore_Click(object sender, EventArgs e)
        {
            int hwnd = GetWindowHandle.GetPowerReuseHandle();
            if (hwnd > 0)
            {
                // The command string is just the ActionID number as text, with no separator or
                // arguments.
                string msgTrans = ((int)ActionID.Restore).ToString();
                PowerReuseUtilities.SendMsgToApplication(hwnd, msgTrans);
                if (treeView1.Nodes.Count > 0)
                {
                    treeView1.SelectedNode = treeView1.Nodes[0];
                    treeView1.Nodes[0].Expand();
                }
            }
            else
            {
                // ActiveProcess is used here, while Backup uses NomalProcess.
                Restore f = new Restore(ProcessFormType.ActiveProcess, false);
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());

                f.ShowDialog();

                // Same LoadID request as in ProjectManager_Load, repeated because the restore may
                // have changed the stored projects.
                Acs = new ActionStruct();
                ParameterData = new ArrayList();
                List<ProjectInfo> ProjectBaseInfor = new List<ProjectInfo>();
                Acs.ActionID = ActionID.LoadID;
                Acs.ActionState = DataStruct.State.Request;
                Acs.ParameterData = null;
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Finished)
                {
                    // Both views are emptied before rebuilding so that no node or item from before
                    // the restore remains.
                    treeView1.Nodes.Clear();
                    listViewEx1.Items.Clear();
                    TreeNode Root = new TreeNode(Strings.ConstVariablesStr.ProjectTreeRootNode, 7, 7);
                    treeView1.Nodes.Add(Root);

                    if (Acs.Result != null)
                    {
                        ProjectBaseInfor = Acs.Result as List<ProjectInfo>;
                        if (ProjectBaseInfor != null)
                        {
                            BuidTree(ProjectBaseInfor);
                            treeView1.Nodes[0].Expand();
                        }
                    }
                }
                else
                {
                    ErrorMsg = Acs.Message as DataStruct.PRErrorMsg;
                    if (ShowErrorMsg(ErrorMsg))
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(ErrorMsg.Msg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                treeView1.Focus();
                // Nodes[0] is the root. After a failed load during form load the tree may have
                // none, and then the selection is left unset.
                if (treeView1.Nodes.Count > 0)
                {
                    treeView1.SelectedNode = treeView1.Nodes[0];
                    MenuToolBarItemSeting(SelectedType.TreeNode);
                }
            }
        }
        /// <summary>
        /// Opens what is selected: a project node (level 1) opens the project by id, a document
        /// node (level 2) opens that file, and a focused list item opens its file. The root does
        /// nothing.
        /// </summary>
        private void MN_Tools_PowerReuse_Click(object sender, EventArgs e)
        {
            // The editing check lets the command still target the tree while a node's label is
            // being edited.
            if (treeView1.Focused || (treeView1.SelectedNode != null && treeView1.SelectedNode.IsEditing == true))
            {
                if (treeView1.SelectedNode != null)
                {
                    TreeNode LSDocument = treeView1.SelectedNode;
                    // Only a level 1 node with a Tag is treated as a project; its Tag is expected
                    // to be a ProjectInfo.
                    if (LSDocument.Level == 1 && LSDocument.Tag != null)
                    {
                        ProjectInfo SelectedPro = LSDocument.Tag as ProjectInfo;
                        CurProID = SelectedPro.ProjectID;
                        if (CurProID != null)
                        {
                            OpenProject(CurProID, null);
                        }
                    }
                    else if (LSDocument.Level == 2)
                    {
                        OpenFile(LSDocument);
                    }
                }
            }
            else if (listViewEx1.Focused || (listViewEx1.SelectedItems.Count > 0 && listViewEx1.SelectedItems[0].Focused == true))
            {
                if (listViewEx1.FocusedItem != null)
                {
                    OpenFile(listViewEx1.FocusedItem);
                }
            }
        }

        /// <summary>
        /// Calls CheckFileInHardDisk first, then starts label editing on whichever view has focus.
        /// </summary>
        private void btnItmRename_Click(object sender, EventArgs e)
        {
            CheckFileInHardDisk();
            if (treeView1.Focused)
            {
                treeView1.SelectedNode.BeginEdit();
            }
            else if (listViewEx1.Focused)
            {
                listViewEx1.FocusedItem.BeginEdit();
            }
        }

        /// <summary>
        /// Deleting a project node from the focused tree is handled here; any other selection goes
        /// to MN_Edit_Delete_Click.
        /// </summary>
        private void btnItmDelete_Click(object sender, EventArgs e)
        {
            if (treeView1.Focused && treeView1.SelectedNode.Level == 1)
            {
                TreeNode ProNode = treeView1.SelectedNode;
                ProjectInfo SelPro = ProNode.Tag as ProjectInfo;
                CurProID = SelPro.ProjectID;

                // The command string is the DelProID number, then Separate, then the project id.
                string msgTrans = ((int)ActionID.DelProID).ToString() + Separate + CurProID;


                // When another window is found, it receives the delete command and nothing is
                // asked or removed here.
                if (GetWindowHandle.GetPowerReuseHandle() > 0)
                {
                    PowerReuseUtilities.SendMsgToApplication(GetWindowHandle.GetPowerReuseHandle(), msgTrans);
                    return;
                }

                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                // Deletion needs the user to answer Yes; on No nothing changes and the menus are
                // not refreshed.
                if (PRMessageBox.Show(Strings.MsgBoxStr.AskForDeleteProMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // The list is cleared and the node removed only when DeleteProject reports
                    // success; on failure the tree is left as it was.
                    if (DeleteProject(CurProID, true))
                    {
                        listViewEx1.Items.Clear(); // a selection change that follows fills it again (Mono makes none after the last node)
                        treeView1.SelectedNode.Remove();
                    }
                    else
                    {
                        // ShowErrorMsg decides whether the service's own message text is shown or
                        // the generic OperationFailMsg.
                        if (ShowErrorMsg(ErrorMsg))
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(ErrorMsg.Msg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(Strings.MsgBoxStr.OperationFailMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    treeView1.Refresh();
                    // Menu and toolbar states are recalculated for a tree selection, since the
                    // selected node may have been removed.
                    MenuToolBarItemSeting(SelectedType.TreeNode);
                }
            }
            else
            {
                MN_Edit_Delete_Click(sender, e);
            }
        }

        /// <summary>
        /// Collects the items to export into SkipFileCode: all child node names of a project node,
        /// the single document node, or the focused list item's text. It then asks PM_Export for a
        /// destination and sends ExportID with the project id, the codes and the path. The message
        /// shown depends on the ActionType and the count returned in Acs.Message.
        /// </summary>
        private void MN_Export_Click(object sender, EventArgs e)
        {
            Acs = new ActionStruct();
            ParameterData = new ArrayList();
            PM_ProjectCommandParameter LPRDProjectCommandParameter = new PM_ProjectCommandParameter();
            TreeNode Node = treeView1.SelectedNode;
            ProjectInfo Pro = new ProjectInfo();
            // Despite its name, this list holds the items to be exported, and its count chooses
            // the singular or plural message.
            List<string> SkipFileCode = new List<string>();

            string FName;
            string DesPath;
            // The editing check keeps tree selection in charge while a label is being edited.
            if (treeView1.Focused || (treeView1.SelectedNode != null && treeView1.SelectedNode.IsEditing == true))
            {
                switch (Node.Level)
                {
                    case 1:
                        Pro = Node.Tag as ProjectInfo;
                        CurProID = Pro.ProjectID;
                        // A project with no child nodes gives an empty list, and the export
                        // request is still sent with no codes.
                        if (treeView1.SelectedNode.Nodes.Count > 0)
                        {
                            foreach (TreeNode tn in treeView1.SelectedNode.Nodes)
                            {
                                FName = tn.Text;
                                SkipFileCode.Add(tn.Name);
                            }
                        }
                        break;
                    // A document node takes its project id from its parent node, which is a
                    // project node.
                    case 2:
                        Pro = Node.Parent.Tag as ProjectInfo;
                        CurProID = Pro.ProjectID;
                        FName = Node.Text;
                        SkipFileCode.Add(Node.Name);
                        break;
                }
            }
            else if (listViewEx1.Focused || (listViewEx1.SelectedItems.Count > 0 && listViewEx1.SelectedItems[0].Focused == true))
            {
                // When the tree selection is a document, the project saved in SelProjNode is used;
                // if SelProjNode is null, the document node itself is used and its Tag is read as
                // ProjectInfo.
                if (Node.Level != 1)//selected node is a tvitem(document)
                {
                    if (SelProjNode != null)
                    {
                        Node = SelProjNode;
                    }
                }

                Pro = Node.Tag as ProjectInfo;
                CurProID = Pro.ProjectID;
                // The list item's full text, extension included, is added as the code, unlike the
                // tree branch, which adds node names.
                string name = listViewEx1.FocusedItem.Text;
                FName = Path.GetFileNameWithoutExtension(name);
                SkipFileCode.Add(name);
            }
            // The dialog is told how many items are about to be exported.
            PM_Export f = new PM_Export(SkipFileCode.Count);

            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            if (f.ShowDialog() == DialogResult.OK)
            {
                DesPath = f.DesPath;

                // Parameter order matters: the command parameter first, then the destination path.
                LPRDProjectCommandParameter.ProjcetID = CurProID;
                LPRDProjectCommandParameter.LSDocumentCode = SkipFileCode;
                ParameterData.Add(LPRDProjectCommandParameter);
                ParameterData.Add(DesPath);
                Acs.ActionID = ActionID.ExportID;
                Acs.ActionState = DataStruct.State.Request;
                Acs.ParameterData = ParameterData;
                Prs.ParseService(ref Acs);
                // On success, Acs.Message may be an ArrayList whose item 0 is the ActionType and
                // item 1 an int count; if Message is null, AppType keeps its value and value stays
                // 0.
                if (Acs.ActionState == State.Finished)
                {
                    int value = 0;
                    if (Acs.Message != null)
                    {
                        ArrayList Arr = Acs.Message as ArrayList;
                        AppType = (DataStruct.ActionType)Arr[0];
                        value = (int)Arr[1];
                    }

                    // CommResult is called with the ExportID number on both success and failure,
                    // before any message is shown.
                    CommResult(((int)ActionID.ExportID).ToString());

                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    // None, Force and ResultYes all show the file or files exported message picked
                    // by count; with an empty list, none of them shows anything.
                    switch (AppType)
                    {
                        case ActionType.None:
                            if (SkipFileCode.Count > 1)
                            {
                                PRMessageBox.Show(Strings.MsgBoxStr.FilesHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (SkipFileCode.Count == 1)
                            {
                                PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;
                        case ActionType.Force:
                            if (SkipFileCode.Count > 1)
                            {
                                PRMessageBox.Show(Strings.MsgBoxStr.FilesHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (SkipFileCode.Count == 1)
                            {
                                PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;
                        // Here value counts the items that were not exported.
                        case ActionType.NoAction:
                            // Example: with 3 items and value 3 the none-exported message is
                            // shown; with 3 items and value 2, 3 - 2 = 1 gives the single-file
                            // message; with value 0, 3 - 0 = 3 gives the plural message. A single
                            // item always gets the none-exported message.
                            if (SkipFileCode.Count == 1 || (value > 0 && value == SkipFileCode.Count))
                            {
                                PRMessageBox.Show(Strings.MsgBoxStr.NoFileExport, Strings.MsgBoxStr.InformationTitleMsg);
                            }
                            else
                            {
                                if ((SkipFileCode.Count - value) == 1)
                                {
                                    PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    PRMessageBox.Show(Strings.MsgBoxStr.FilesHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            AppType = ActionType.None;
                            break;
                        case ActionType.ResultYes:
                            if (SkipFileCode.Count > 1)
                            {
                                PRMessageBox.Show(Strings.MsgBoxStr.FilesHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (SkipFileCode.Count == 1)
                            {
                                PRMessageBox.Show(Strings.MsgBoxStr.FileHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;
                    }
                    // Reset so that a later export whose Message is null starts from None rather
                    // than from this export's type.
                    AppType = ActionType.None;
                }
                else
                {
                    // The failure path also calls CommResult before choosing between the service's
                    // message and ExportFailMsg.
                    CommResult(((int)ActionID.ExportID).ToString());
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    ErrorMsg = Acs.Message as DataStruct.PRErrorMsg;
                    if (ShowErrorMsg(ErrorMsg))
                        PRMessageBox.Show(ErrorMsg.Msg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        PRMessageBox.Show(Strings.MsgBoxStr.ExportFailMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// With the root selected it creates a project through NewProject; with a project selected,
        /// or a document when CurrentNodeLeve is ProjectNode, it adds new files through New_Files.
        /// Nothing happens when no tree node is selected.
        /// </summary>
        private void MN_New_Click(object sender, EventArgs e)
        {
            CheckFileInHardDisk();
            if (treeView1.SelectedNode != null)
            {
                TreeNode SelNode = treeView1.SelectedNode;
                // Level 0 is the root, so this branch creates a project rather than files.
                if (SelNode.Level == 0)//new project
                {
                    NewProject f = new NewProject(_OfficeVersion);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        PM_NewProjectParameter LDPMNewProjectParameter = f.TansPro;

                        ReturnProjectResult Result = f.Result;
                        List<DocumentRefInfo> ExistedPro = Result.LSProjectDocumentRefInfo;
                        // BuildProjNode returns null when no node was built, and then the
                        // project's documents are not added.
                        TreeNode ProjNode = BuildProjNode(Result, false);

                        if (ProjNode != null)
                        {
                            // Any child nodes BuildProjNode created are replaced: each document
                            // becomes a node with DocumentCode as text, FileName as Name and
                            // Office as Tag.
                            if (ExistedPro != null && ExistedPro.Count > 0)//there are original documents
                            {
                                ProjNode.Nodes.Clear();
                                foreach (DocumentRefInfo Doc in ExistedPro)
                                {
                                    TreeNode FNode = new TreeNode(Doc.DocumentCode);
                                    FNode.Name = Doc.FileName;
                                    FNode.Tag = Doc.Office;
                                    ProjNode.Nodes.Add(FNode);
                                }
                            }
                        }
                    }
                }
                else if (SelNode.Level == 1 || (SelNode.Level == 2 && CurrentNodeLeve == TViewNodeLeve.ProjectNode))
                {
                    //new files
                    if (listViewEx1.Focused ||
                        (listViewEx1.SelectedItems.Count > 0 && listViewEx1.SelectedItems[0].Focused == true))
                    {
                        // When the list view is focused, the project saved in SelProjNode wins
                        // over a different tree selection.
                        if (SelProjNode != null && SelNode != SelProjNode)
                        {
                            SelNode = SelProjNode;
                        }
                    }
                    // A selected document is replaced by its parent project, so the Tag read below
                    // is a ProjectInfo.
                    if (SelNode.Level == 2)
                    {
                        SelNode = SelNode.Parent;
                    }
                    New_Files f = new New_Files(_OfficeVersion);

                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        NewFCount = f.NewProInfo;
                        ProjectInfo Pro = SelNode.Tag as ProjectInfo;
                        CurProID = Pro.ProjectID;
                        // The command string is the AddFID number, the project id and the first
                        // three dialog values, each part joined by Separate; the list must hold at
                        // least three entries.
                        string msgTrans = ((int)ActionID.AddFID).ToString() + Separate + CurProID + Separate + NewFCount[0].ToString()
                                        + Separate + NewFCount[1].ToString() + Separate + NewFCount[2].ToString();


                        // When the send reports success, the other window adds the files and this
                        // form changes nothing.
                        if (PowerReuseUtilities.SendMsgToApplication(GetWindowHandle.GetPowerReuseHandle(), msgTrans))
                        {
                            return;
                        }

                        // Files are added through the service here; an empty or null result is
                        // treated as failure.
                        List<DocumentRefInfo> ExistedPro = ProjAddNewFiles(CurProID, NewFCount);
                        if (ExistedPro != null && ExistedPro.Count > 0)
                        {
                            // After the new nodes are added, the document list is fetched again so
                            // that the list view matches the project.
                            FillFileNode(SelNode, ExistedPro);

                            List<DocumentRefInfo> LViewDocInfor = GetDocList(CurProID);

                            DisplayLViewInfo(LViewDocInfor, CurProID);
                        }
                        else
                        {
                            // On failure, a message is shown only when ShowErrorMsg approves
                            // ErrorMsg; otherwise the user gets no message.
                            if (ShowErrorMsg(ErrorMsg))
                            {
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(ErrorMsg.Msg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
