using System;
using System.Collections;

using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.IO;
using Microsoft.Win32;
using System.Threading;
using DataControlUtility;

using DataStruct;
using System.Diagnostics;
using DataStruct.Strings;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
 
using PowerReuseForOffice2007.Properties;
using System.Security.Policy;

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : Form
    {
        /// <summary>
        /// Checks for a newer version and, depending on the returned state, reports it or downloads
        /// and launches the installer. A null EventArgs marks a silent call, as from the corner
        /// notice; it suppresses the boxes for states 0 and 2 and for errors, but still prompts
        /// when an update exists.
        /// </summary>
        private void PR_Update_Click(object sender, EventArgs e)
        {
            // Stays -1 when UpdatesAvailable throws, so any exception lands in the default branch.
            int UpdateState = -1;
            // A new unsignalled event is created on every call; the WaitOne below returns only
            // after this event has been set.
            LauchUpdateExeEvent = new ManualResetEvent(false);
            try
            {
                UpdateState = WinAPI.UpdatesAvailable(Product, PRRegistry);
            }
            catch
            {
            }

            // States as handled here: 0 shows the current-version-is-latest message, 1 offers the
            // update, 2 shows the upgrade-succeeded message, and anything else, including -1,
            // shows the upgrade-error message.
            switch (UpdateState)
            {               
                case 0:
                    if (e != null)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(MsgBoxStr.CurVerIsLatesMsg,
                            MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                          
                    }
                    break;
                case 1:
                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                    if (PRMessageBox.Show(MsgBoxStr.UpdatesAvailableMsg,
                    MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    { 
                        DownloadUpdate DU = new DownloadUpdate();
                        // The download receives the window handle, icon handle and caption for its
                        // own UI, plus the target path UpdatesDstFile wrapped in a StringBuilder.
                        int DownLoadResult = DU.DownloadUpdates(this.Handle, this.Icon.Handle, this.Caption, Product, PRRegistry,
                            new StringBuilder(UpdatesDstFile));


                        // Only a download result of 2 leads to the install prompt; any other
                        // result ends the method silently.
                        if (DownLoadResult == 2)
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            DialogResult result = PRMessageBox.Show(MsgBoxStr.UpdatesInstallMsg,
                        MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                            // The file check means LaunchApplication is only reached with a
                            // downloaded file that exists.
                            if (result == DialogResult.No || !File.Exists(UpdatesDstFile))
                                return;
                         
                            if (result == DialogResult.Yes)
                            {
                                // This flag is read again after the wait below and cleared once
                                // the installer has been started.
                                isUpdateClosePR = true;

                                // Every process with that name for the logged-on user is killed
                                // before the main window closes.
                                Process[] prs = WinAPI.GetProcessesByNamePerLogUser("prXplore");
                                if (null != prs && prs.Length > 0)
                                {
                                    foreach (Process p in prs)
                                    {
                                        p.Kill();
                                    }
                                }
                                // Close runs before the launch. With a project open, the launch
                                // waits for LauchUpdateExeEvent; otherwise the installer starts at
                                // once.
                                Close();
                                if (null != OpenProPath && !OpenProPath.Equals(""))
                                {
                                    // Blocks the calling thread until LauchUpdateExeEvent is set.
                                    LauchUpdateExeEvent.WaitOne();
                                    // The shared flag is checked again after the wait; if it is
                                    // false by then, no installer is started.
                                    if (isUpdateClosePR)
                                    {

                                        LaunchApplication(UpdatesDstFile);
                                        isUpdateClosePR = false;

                                    }
                                    LauchUpdateExeEvent.Reset();
                                }
                                else
                                {
                                    LaunchApplication(UpdatesDstFile);
                                }

                            }
                        }
         
                    }
                    break;
           
                case 2:
                    if (e != null)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(MsgBoxStr.UpgradeSucceedMsg,
                                                            MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                       
                    }
                    break;
               
                default:
                    if (e != null)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(MsgBoxStr.UpgradeWrongMsg,
                        MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                      
                    }
                    break;
            }

            
        }
        /// <summary>
        /// Appends the query template to the base address from RegistryCommand.GetURL(1),
        /// substituting ProductID, MachineID, the fixed value English and ProductVersion, then
        /// posts it and returns the response text. For example, pid=A1 and ver=2.0 give
        /// base?pid=A1&amp;mid=…&amp;lan=English&amp;ver=2.0. MachineID is filled by HasRegistered,
        /// so that must run first for mid to carry a value. A null value makes Replace drop its
        /// placeholder, leaving an empty parameter.
        /// </summary>
        private string postToServer()
        {


            string URLString = RegistryCommand.GetURL(1);

            URLString = URLString + "?" + "pid=[PID]&mid=[MachID]&lan=[Language]&ver=[Version]"
                .Replace("[PID]", this.ProductID)
                .Replace("[MachID]", this.MachineID)
                .Replace("[Language]", "English")
                .Replace("[Version]", this.ProductVersion);
            string strRes = PowerReuseUtilities.PostMsgToURL(URLString);
            return strRes;
        }

        /// <summary>
        /// Starts the given file and waits up to 10000 ms for it to reach an input-idle state, so
        /// the caller blocks briefly while the new process starts up.
        /// </summary>
        private void LaunchApplication(string FileName)
        {
            Process p = new Process();
            p.StartInfo.FileName = FileName;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            p.Start();
            p.WaitForInputIdle(10000);
        }

        

        /// <summary>
        /// Shows the registration prompt only when HasRegistered finds no valid key. Yes just
        /// dismisses it. OK opens product-key entry; if the key still fails, the method calls
        /// itself with null EventArgs so the prompt returns, and once a key verifies the menu item
        /// is disabled. Other dialog results do nothing.
        /// </summary>
        private void PR_Activation_Click(object sender, EventArgs e)
        {
            Registered = HasRegistered();
            if (!Registered)
            {
                fmAskRegister AR = new fmAskRegister();
                AR.SetExpiryDays(ExpiryDays);
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                switch (AR.ShowDialog())
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.OK:
                        VerifyProductKey VP = new VerifyProductKey();
                        VP.ShowDialog();
                        if (!HasRegistered())
                        {
                            PR_Activation_Click(this, null);
                        }
                        else
                        {
                            PR_Activation.Enabled = false;
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Builds the verification conditions from VerifyProductKey's constants and asks
        /// ProductKeyUtils to read the stored key for that product name. As side effects it sets
        /// MachineID first and, through ref parameters, refreshes ExpiryDays, Username,
        /// Organization and ProductID, which other methods here read later.
        /// </summary>
        private bool HasRegistered()
        {
            ProductKey.ProductKeyUtils.VerifyCondition VC = new ProductKey.ProductKeyUtils.VerifyCondition();
            VC.NeedVerify = true;
            VC.MajorVersion = VerifyProductKey.cMajorVer;
            VC.Language = VerifyProductKey.cLanguage;
            VC.OEM = VerifyProductKey.cOEM;
            VC.ProductName = VerifyProductKey.cProductName;
            VC.MinorVersion = VerifyProductKey.cMinorVer;

            MachineID = ProductKey.ProductKeyUtils.MachineID();
            return ProductKey.ProductKeyUtils.ReadProductKeyFrom(
                ProductKey.ProductKeyUtils.sProductName[(int)VerifyProductKey.cProductName],
                ref ExpiryDays, VC,
                ref Username, ref Organization, ref ProductID);
        }

        private void PowerReuseForm_Paint(object sender, PaintEventArgs e)
        {
        
                	
	 
        }

        /// <summary>
        /// The literal IsPMOpen argument only sets a flag. Equals on the literal makes a null
        /// argument simply give false. Whatever was passed, including IsPMOpen, is stored in
        /// UsePath when loading succeeds.
        /// </summary>
        public PowerReuseForm(SplashContext splashContext, string StrUsePath)
        {
            if ("IsPMOpen".Equals(StrUsePath))
            {
                
               IsPMOpen = true;
            }
            else
            {
                
                IsPMOpen = false;
            }

            InitializeComponent();
            // The corner update notice invokes this handler with null EventArgs, which selects the
            // silent update path.
            updateHandler = new EventHandler(PR_Update_Click);

            ArrayList paraData = new ArrayList();
            // The start-up load action receives the application folder as its single parameter.
            paraData.Add(Application.StartupPath);

            Acs = new ActionStruct();
            Acs.ActionID = ActionID.VIEW_STARTLOADPR;
            Acs.ActionState = State.TODO;
            Acs.ParameterData = paraData;
            Prs.ParseService(ref Acs);
         
            // On failure, a message marked to be shown hides the splash, is displayed, and ends
            // the process. Any other PRErrorMsg shows a generic load-failure box and start-up
            // continues. The content library is re-initialised in this branch even when Message is
            // not a PRErrorMsg.
            if (Acs.ActionState != State.SUCCEED)
            {
                WinAPI.SetForegroundWindow(Handle.ToInt32());                
                    ErrorMsg = Acs.Message as PRErrorMsg;
                    if (ErrorMsg != null)
                    {
                        splashContext.SplashVisableDisable();
                        this.Activate();
                        if (ErrorMsg.IsShowMsg)
                        {
                            PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Environment.Exit ends the process at once with code 0, so
                            // construction never completes.
                            System.Environment.Exit(0);
                        }
                        else
                        {
                            PRMessageBox.Show(MsgBoxStr.LoadFailMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    ContentLibraryUtility.InitialContentlibrary();
           
            }
            else
            {
                // Even a successful load may return a message; it is shown through MessageBoxFrm
                // after the splash is hidden.
                ErrorMsg = Acs.Message as PRErrorMsg;
                if (ErrorMsg != null)
                {
                    splashContext.SplashVisableDisable();
                    this.Activate();
                    if (ErrorMsg.IsShowMsg)
                    {
                        DataControlUtility.UIForm.MessageBoxFrm mf = new DataControlUtility.UIForm.MessageBoxFrm();
                        mf.Show(ErrorMsg.Msg);
                    }
                                       
                }
                // On success, Result must hold a bool; the unboxing cast throws for any other
                // value.
                IsPRFirstStart = (bool)Acs.Result;
                UsePath = StrUsePath; 
            }
        }

        /// <summary>
        /// OfficeC is hidden while the project is opened and made visible again at the end, or
        /// immediately if the current project will not close. A .usz file is unpacked first and the
        /// first returned path replaces XMLPath; the project is then opened through
        /// VIEW_OPENPROJECT.
        /// </summary>
        private void OpenProjectByXML(string XMLPath)
        {
            
            OfficeC.Visible = false;

            if (OpenProID != null && OpenProID.Length > 0)
            {
                if (!CloseCurrentProject())
                {                    
                    OfficeC.Visible = true;
                    return;
                }
            }
            // For an archive, the export dialog chooses the folder to unpack into; cancelling it
            // returns without opening anything.
            if (PowerReuseUtilities.CompareStr(Path.GetExtension(XMLPath), ".usz"))
            {

                PM_Export pm_Export = new PM_Export();
                pm_Export.ProjectPath = XMLPath;
              
                if (pm_Export.ShowDialog() == DialogResult.OK)
                {
                    string sPath = pm_Export.DesPath;
                    Acs = new ActionStruct();
                    ParameterData = new ArrayList();
                    ParameterData.Add(XMLPath);
                    ParameterData.Add(sPath);

                  
                    Acs.ActionID = ActionID.UNZIP_PROJECT;
                    Acs.ParameterData = ParameterData;
                    Acs.Result = null;
                    Acs.Message = "";
                    Acs.ActionState = State.TODO;
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == State.SUCCEED)
                    {
                        // If unpacking returns no paths, XMLPath stays the archive path and is
                        // opened as is.
                        List<string> retPath = Acs.Result as List<string>;
                        if (null != retPath && retPath.Count > 0)
                        {
                            XMLPath = retPath[0];
                        }
                    }
                    else
                    {
                        // A failure whose message is not marked to be shown falls through and
                        // still tries to open the original path.
                        ErrorMsg = Acs.Message as PRErrorMsg;
                        if (ErrorMsg != null)
                        {
                            if (ErrorMsg.IsShowMsg)
                            {
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(ErrorMsg.Msg);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    return;
                }
            }
           
            Acs = new ActionStruct();
            ParameterData = new ArrayList();
            ParameterData.Add(XMLPath);
           
            Acs.ActionID = ActionID.VIEW_OPENPROJECT;
            Acs.ParameterData = ParameterData;
            Acs.Result = null;
            Acs.Message = "";
            Acs.ActionState = State.TODO;
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == State.SUCCEED)
            {
                ReturnProjectResult returnProResult = Acs.Result as ReturnProjectResult;
                // OrderProjFiles turns the project's document references into the ordered file
                // list handed to OfficeC.
                List<DocumentRefInfo> dris = returnProResult.LSProjectDocumentRefInfo;
                OpenProPath = returnProResult.ProjectPath;
                if (Directory.Exists(OpenProPath))
                {
                    List<string> filePaths = OrderProjFiles(dris, OpenProPath);
                    if (filePaths != null && filePaths.Count > 0)
                    {
                        // Going over SHOWWARNINGPROJECTFILECOUNT only warns; the project is still
                        // opened.
                        if (filePaths.Count > ConstVariablesStr.SHOWWARNINGPROJECTFILECOUNT)
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            PRMessageBox.Show(MsgBoxStr.ToomuchFiles, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if (OfficeC.OpenProject(OfficeC.Handle.ToInt32(), OpenProPath, filePaths.ToArray(), false))
                        {
                            // The tab-changed handler is detached while DisplayOfficeTab rebuilds
                            // the tabs, so building and selecting tabs does not trigger it, and is
                            // attached again afterwards.
                            this.OfficeTab.SelectedTabChanged -= new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.OfficeTab_SelectedTabChanged);
                            DisplayOfficeTab(dris, returnProResult.ProjectID, true);
                            this.OfficeTab.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.OfficeTab_SelectedTabChanged);
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            // OpenProID must be set before Refresh_prXplore, because that method
                            // sends this ID.
                            OpenProID = returnProResult.ProjectID;
                            RefreshAllBars();
                            Refresh_prXplore();

                            SetFormText();

                            DD_LoadPRPane();
                            if (PRTab.SelectedTab == DataTab)
                            {
                                DD_MenuToolbarControl();
                            }
                            else if (PRTab.SelectedTab == LibraryTab)
                            {                            
                                MenuToolbarControl((PRTreenode)LibrarytreeView.SelectedNode);
                            }

                            ControlRemoveMarks();
                        }
                        else
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            PRMessageBox.Show(MsgBoxStr.SthWrongInContainerMsg,
                                MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // When the container fails to load the files, its documents are closed
                            // and OpenProID is not updated.
                            OfficeC.CloseOffices(true);
                        }
                    }
                    else if (filePaths.Count == 0)
                    {
                        // An empty project still becomes the open project and refreshes the bars
                        // and panes, but nothing is loaded into OfficeC and no tabs are rebuilt.
                        OpenProID = returnProResult.ProjectID;
                        RefreshAllBars();
                        Refresh_prXplore();

                        SetFormText();

                        DD_LoadPRPane();
                        if (PRTab.SelectedTab == DataTab)
                        {
                            DD_MenuToolbarControl();
                        }
                        else if (PRTab.SelectedTab == LibraryTab)
                        {                            
                            MenuToolbarControl((PRTreenode)LibrarytreeView.SelectedNode);
                        }
                        ControlRemoveMarks();
                    }                    
                    else
                        OpenProPath = null;
                    
                }
                else 
                    OpenProPath = null;
    
            }
            else
            {
                // If a project ID came back, OpenProID holds it only long enough for
                // Refresh_prXplore to send it, then is reset to empty.
                ReturnProjectResult returnProResult = Acs.Result as ReturnProjectResult;
                if (returnProResult != null)
                {
                    OpenProID=returnProResult.ProjectID;
                    Refresh_prXplore();
                    OpenProID = "";
                }
                
                ErrorMsg = Acs.Message as PRErrorMsg;
                // Import_Error carries a file path in Msg and runs the import dialog, then reopens
                // the imported project by calling this method again. Upgrage_error runs the
                // conversion wizard. Any other error is only shown.
                if (ShowErrorMsg(ErrorMsg))
                {
                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                    //try to open the project as old
                    if (ErrorMsg.ErrorType == ErrorType.Import_Error)
                    {
                        String sFilePath = ErrorMsg.Msg;
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        ImportProjectFrm ifrm = new ImportProjectFrm(sFilePath);
                        if (ifrm.ShowDialog() == DialogResult.OK)
                        {
                            OpenProjectByXML(ifrm.NewFullName);
                        }
                    }
                    else if (ErrorMsg.ErrorType ==  ErrorType.Upgrage_error)
                    {
                        // The wizard converts the project at XMLPath; a non-null NewProjID is
                        // opened by ID and the method returns immediately.
                        ConversionWizard CWizard = new ConversionWizard(XMLPath);
                        if (CWizard.ShowDialog() == DialogResult.OK)
                        {
                            string newID = CWizard.NewProjID;
                           
                            if (newID != null)
                            {
                                OpenProject(newID);
                                Refresh_prXplore();
                                return;
                            }
                        }
                        else if (CWizard.Msg != null)
                        {
                            PRMessageBox.Show(CWizard.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information); 
                            return;
                        }
                    }
                    else
                        PRMessageBox.Show(ErrorMsg.Msg,
                        MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                          

                }
       
                         

            }

            // Restores the container hidden at the start and brings the window forward.
            OfficeC.Visible = true;
            Activate();
            this.Refresh();

        }

        /// <summary>
        /// Inserts the selected item into the active document. On the data tab, the selected
        /// panel's ParentItem carries the category node, and its first control must be the grid
        /// whose current row holds the item node; insert type 1 is passed to DD_DragToDoc. On the
        /// library tab only file nodes are inserted, and the failure message depends on whether the
        /// active tab maps to DocType.PPT.
        /// </summary>
        private void PR_InsetToDoc_Click(object sender, EventArgs e)
        {
            if (PRTab.SelectedTab == DataTab)
            {
                if (null != PRNavigationPane.SelectedPanel && PRNavigationPane.SelectedPanel.Controls.Count > 0 && PRNavigationPane.SelectedPanel.ParentItem != null)
                {
                    TreeNode SelectedCSNode = PRNavigationPane.SelectedPanel.ParentItem.Tag as TreeNode;//for CS NODE              
                    if (null != SelectedCSNode)
                    {
                        CategoryInfo ci = SelectedCSNode.Tag as CategoryInfo;
                        DevComponents.DotNetBar.Controls.DataGridViewX dv = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                        TreeNode SelectedNode = dv.CurrentRow.Tag as TreeNode;
                        if (SelectedNode != null && ci != null)
                        {
                            ItemDataInfo idi = SelectedNode.Tag as ItemDataInfo;
                            int InsertType = 1;
                            DD_DragToDoc(idi, ci, InsertType);
                         
                        }
                        // Toolbar state is recomputed even when nothing was inserted.
                        DD_MenuToolbarControl();
                        bar1.Refresh();
                    }
                }
            }
            else if (PRTab.SelectedTab == LibraryTab)
            {
                TreeNode selectedTreeNode = LibrarytreeView.SelectedNode;               
                PRTreenode node = selectedTreeNode as PRTreenode;
                if ((node != null) && node.NodeType == PRNodeType.IsFile)
                {
                    ItemDataInfo itemData = node.Tag as ItemDataInfo;
                    if (!LibTree_DragToDoc(itemData))
                    {
                        string currentTabName = OfficeTab.SelectedTab.Name;
                        DocType docType = PowerReuseUtilities.GetDocType(currentTabName);
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        if (docType == DocType.PPT)
                        {
                            PRMessageBox.Show(MsgBoxStr._DD_Error_InsertDataToPPTFailed,
                                MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            PRMessageBox.Show(MsgBoxStr._DD_Error_InsertDataToDocumentFailed,
                                MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                MenuToolbarControl(node);
                bar1.Refresh();
            }
        }

        private void PR_InsertToFolder_Click(object sender, EventArgs e)
        {
            // Inserting into a folder is refused when Version is OfficeVersion.Office2003 and
            // OfficSeverPackage is below OfficeSP.SP3; the matching message is shown instead.
            if (VersionControl.Version == OfficeVersion.Office2003 &&
                VersionControl.OfficSeverPackage < OfficeSP.SP3)
            {
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                DataControlUtility.UIForm.MessageBoxFrm mf = new DataControlUtility.UIForm.MessageBoxFrm();
                mf.Show(DataStruct.Strings.MsgBoxStr.Office2003Sp2NotInstall);
                return;
            }
            if (PRTab.SelectedTab == DataTab)
            {
                PRData_DragToTree();
            }
            else if (PRTab.SelectedTab == LibraryTab)
            {
                TreeNode treeNode = LibrarytreeView.SelectedNode;
                if (null != treeNode)
                {
                    LibTree_DragToTree(treeNode);
                }
              
             }
        }

        /// <summary>
        /// Picks the _32 resource set for OfficeVersion.Office2007, and the plain set for
        /// Office2003 and any other value.
        /// </summary>
        private void SetToolBarIcon()
        {

            switch (_OfficeVersion)
            {
                case OfficeVersion.Office2003:
                    PR_TCopy.Image = Resources.Copy;
                    PR_TCut.Image = Resources.Cut;
                    PR_TPaste.Image = Resources.Paste;
                    PR_TSave.Image = Resources.Saveproject;
                    PR_btnNewField.Image = Resources.Field;
                    PR_btnNewFolder.Image = Resources.Folder;
                    PR_Insert_Doc.Image = Resources.Insert2Doc;
                    PR_Insert_Folder.Image = Resources.Insert2Folder;
                    PR_btnNewItem.Image = Resources.Item;

                 
                    break;
                case OfficeVersion.Office2007:
                    PR_TCopy.Image = Resources.Copy_32;
                    PR_TCut.Image = Resources.Cut_32;
                    PR_TPaste.Image = Resources.Paste_32;
                    PR_TSave.Image = Resources.Saveproject_32;
                    PR_btnNewField.Image = Resources.Field_32;
                    PR_btnNewFolder.Image = Resources.Folder_32;
                    PR_Insert_Doc.Image = Resources.Insert2Doc_32;
                    PR_Insert_Folder.Image = Resources.Insert2Folder_32;
                    PR_btnNewItem.Image = Resources.Item_32;


                    break;
                default:
                    //auto select 2003 icons;
                    PR_TCopy.Image = Resources.Copy;
                    PR_TCut.Image = Resources.Cut;
                    PR_TPaste.Image = Resources.Paste;
                    PR_TSave.Image = Resources.Saveproject;
                    PR_btnNewField.Image = Resources.Field;
                    PR_btnNewFolder.Image = Resources.Folder;
                    PR_Insert_Doc.Image = Resources.Insert2Doc;
                    PR_Insert_Folder.Image = Resources.Insert2Folder;
                    PR_btnNewItem.Image = Resources.Item;
                    break;
            }


        }


        /// <summary>
        /// Exports only when a project is open. The parameters go to PM_EXPORTPROJECT in this
        /// order: the command parameter holding the project ID, the destination path, then the zip
        /// flag.
        /// </summary>
        private void PR_ExportProject_Click(object sender, EventArgs e)
        {
            if (OpenProID != null && OpenProID.Length > 0)
            {
                PM_Export pm_Export = new PM_Export(false, OpenProPath);
                pm_Export.IsExportProject = true;
                pm_Export.Text = MsgBoxStr.ExportProjectTitleMsg;
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                if (pm_Export.ShowDialog() == DialogResult.OK)
                {
                    string sPath = pm_Export.DesPath;
                    PM_ProjectCommandParameter pm_pcp = new DataStruct.PM_ProjectCommandParameter();
                    Acs = new ActionStruct();
                    ParameterData = new ArrayList();
                    pm_pcp.ProjcetID = OpenProID;
                    ParameterData.Add(pm_pcp);
                    ParameterData.Add(sPath);
                    ParameterData.Add(pm_Export.IsZipProject);
                    Acs.ActionID = ActionID.PM_EXPORTPROJECT;
                    Acs.ParameterData = ParameterData;
                    Acs.ActionState = State.TODO;
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == State.SUCCEED)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(MsgBoxStr.ProjectHaveExportedMsg,
                            MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(MsgBoxStr.OperationFailMsg,
                            MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
            }
        }

        /// <summary>
        /// The check is deferred with BeginInvoke, so it runs on the UI thread after the current
        /// message has been handled. Cancelling activation closes any open project and exits the
        /// process. The lambda is kept in the field f.
        /// </summary>
        private void BeginRegistry()
        {
            f = () =>
            {
                if (!NotFirstTime && !Registered)
                {
                    
                    RegistryFromStart();
                    if (IsActivationCancel)
                    {
                        if (OpenProID != null && !OpenProID.Equals(""))//Close Project
                        {
                            OfficeC.CloseProject();
                        }
                        Close();
                        System.Environment.Exit(0);
                        return;
                    }

                }

                // Runs whether or not the prompt was shown, so the activation item always reflects
                // the current Registered value.
                PR_Activation.Enabled = !Registered;

            };
            BeginInvoke(f);
        }

        /// <summary>
        /// Repeats the registration prompt until one of four outcomes. Yes marks NotFirstTime.
        /// Cancel sets IsActivationCancel for BeginRegistry. A verified key ends the loop. Any
        /// other result closes the form. A failed key calls this method again, and because the
        /// guard is still true the prompt reappears.
        /// </summary>
        private void RegistryFromStart()
        {
            if (!NotFirstTime && !Registered)
            {
                fmAskRegister AR = new fmAskRegister();
                AR.SetExpiryDays(ExpiryDays);
                switch (AR.ShowDialog())
                {
                    case DialogResult.Yes:
                        NotFirstTime = true;
                        break;
                    case DialogResult.OK:
                        VerifyProductKey VP = new VerifyProductKey();
                        VP.ShowDialog();
                        Registered = HasRegistered();
                        if (!Registered)
                        {
                            RegistryFromStart();


                        }
                        break;
                    case DialogResult.Cancel:
                        IsActivationCancel = true;
                        break;
                    default:
                        this.Close();
                        break;
                }
            }

            PR_Activation.Enabled = !Registered;
        }

        /// <summary>
        /// When FindPEWindow returns a positive handle, sends it the PM_OPENPROJECT action name
        /// joined to OpenProID by Separate. An empty OpenProID still sends the message, with an
        /// empty ID.
        /// </summary>
        private void Refresh_prXplore()
        {
            int hand = GetWindowHandle.FindPEWindow();
            if (hand > 0)
            {
                string msg = ActionID.PM_OPENPROJECT.ToString() + Separate + OpenProID;
                PowerReuseUtilities.SendMsgToApplication(hand, msg);
            }
        }


        /// <summary>
        /// Shows the product name followed by the last segment of OpenProPath; for example, a
        /// folder path ending in A gives "ProductName - A".
        /// </summary>
        private void SetFormText()
        {
            if (OpenProPath != null)
            {
                string fileName = Path.GetFileName(OpenProPath);
                this.Text = ConstVariablesStr.ProductName + " - " + fileName;
            }
            else
            {
                this.Text = ConstVariablesStr.ProductName;
            }
        }


        private void OfficeC_Load(object sender, EventArgs e)
        {

        }
        private void PR_Help_Click(object sender, EventArgs e)
        {
            // Opens the help file from the application folder at its default topic, with the
            // desktop window as owner.
            WinAPI.HtmlHelp(WinAPI.GetDesktopWindow(), Application.StartupPath + @"\PowerReuse.chm", 0,null);
        }

        private void PR_MN_Print_Click(object sender, EventArgs e)
        {
            if (!PowerPointDocName.Trim().Equals(""))
            {
                OfficeC.PowerPointPrint();
            }
        }

        /// <summary>
        /// Shows Delete Field for XL tabs and Remove Marks for PPT tabs, and neither for WORD or
        /// other tabs or when no tab is selected; the chained assignments also enable whichever
        /// button is shown.
        /// </summary>
        private void ControlRemoveMarks()
        {
         
            if (null != OfficeTab.SelectedTab)
            {
                switch (PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Name))
                {
                    case DocType.WORD:
                        PR_DeleteField.Visible = PR_RemoveMarks.Visible = false;

                        break;
                    case DocType.XL:
                        PR_DeleteField.Visible = PR_DeleteField.Enabled = true;
                        PR_RemoveMarks.Visible = false;
                        break;
                    case DocType.PPT:
                        PR_DeleteField.Visible = false;
                        PR_RemoveMarks.Visible = PR_RemoveMarks.Enabled = true;
                        break;
                    default :
                        PR_DeleteField.Visible = PR_RemoveMarks.Visible = false;
                        break;
                }

            }
            else
            {
                PR_DeleteField.Visible = PR_RemoveMarks.Visible = false;
            }
        }

        

        /// <summary>
        /// The tooltip link follows whichever button is visible, checked in this order: the Remove
        /// Marks help topic, the Delete Fields help topic, then the vendor web page when PR_BuyNow
        /// is shown.
        /// </summary>
        private void superTooltipWithLink_MarkupLinkClick(object sender, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
        {
            if (PR_RemoveMarks.Visible)
            {
                WinAPI.HtmlHelp(WinAPI.GetDesktopWindow(), Application.StartupPath + @"\PowerReuse.chm", 0, "Removing_marks.htm");
            }
            else if (PR_DeleteField.Visible)
            {
                WinAPI.HtmlHelp(WinAPI.GetDesktopWindow(), Application.StartupPath + @"\PowerReuse.chm", 0, "Deleting_fields.htm");
            }
            else if (PR_BuyNow.Visible)
            {
                Process.Start("http://www.productvendor.example");
            }
            
        }




    }
}
