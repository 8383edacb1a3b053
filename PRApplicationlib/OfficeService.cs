/*
 * Manages projects of Word, Excel and PowerPoint documents: startup checks, creating, importing,
 * copying, exporting, upgrading and deleting projects, and adding, renaming, importing, exporting
 * and deleting the documents inside them. Each public method takes an ActionStruct. It reads its
 * inputs from ParameterData, usually an ArrayList, puts its output in Result and an error or
 * prompt summary in Message, and returns whether it succeeded. Project paths and IDs come from the
 * project list through ProjectsManager, which most lookups re-create on each call. Each project's
 * document references live in its .use file, handled through the shared ProjectXML field that many
 * helpers reassign. Errors are gathered in the inherited ErMsg, and PM_ProjectManagerInit settles
 * the config paths and the installed Office version that later checks read.
 */
namespace PRApplicationlib
{
    using DataStruct;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using PRXMLClass;

    public class OfficeService : ServiceClass
    {
        /// <summary>
        /// Office automation wrapper used for exports and format conversions. A new instance is
        /// created for each such operation, and its OfficeVersion is set to the installed version
        /// before any call.
        /// </summary>
        private OfficeContainer.OfficeContainer PRCOM;
        /// <summary>
        /// Project-list manager. Most helpers replace it with a new instance on the current list
        /// path before reading, so changes written by other code are picked up; a few reuse it when
        /// it is already set.
        /// </summary>
        private ProjectsManager PMClass;
        /// <summary>
        /// The project use file currently being worked on. Many helpers reassign it, among them
        /// GetDocRefInfoList, IsSupportOfficeVer and CheckUseFileFormat, so after such a call it
        /// points at the use file that helper opened, and later code in the same method relies on
        /// that.
        /// </summary>
        private ProjectClass ProjectXML;
        /// <summary>
        /// Installed Office details: version, service pack, display name, template paths and file
        /// extensions. Template creation, conversions and compatibility checks all read it.
        /// </summary>
        private DataStruct.VersionInfo OfficeVer = new DataStruct.VersionInfo();
        /// <summary>
        /// Name-conflict dialog shown by PM_Export and ImportFiles. A new form is built for each
        /// conflict.
        /// </summary>
        private ActionForm AcsForm;
        /// <summary>
        /// Last choice made in the conflict dialog. It is kept between prompts, so when
        /// apply-to-all is set the earlier choice is reused for later conflicts without asking.
        /// ImportFiles resets it to zero at its start.
        /// </summary>
        private DataStruct.ActionType AcsType = 0;
        /// <summary>
        /// Number of conflicting files skipped in the current export or import. It is reset at the
        /// start of PM_Export and ImportFiles and handed back to callers as the second item of a
        /// summary list.
        /// </summary>
        private int SkipNum = 0;
        /// <summary>
        /// Files whose deletion failed during the session. PR_CloseProject tries them again and
        /// then sets this list to null, so code that adds to it first recreates it when it is null.
        /// </summary>
        private List<string> LSSaveAsName = new List<string>();
        private ContentLibraryService _ContentLibraryService;
        private DynamicDataService _DynamicDataService;
        /// <summary>
        /// Supplies the operating-system name, language and service-pack level for the startup
        /// checks and for the values written into new config and use files.
        /// </summary>
        private OtherService OSService = new OtherService();
        /// <summary>
        /// When true, the conflict dialog is not shown again and AcsType is reused. PM_Export sets
        /// it back to false at its end; ImportFiles reads and sets it but does not reset it.
        /// </summary>
        private bool IsApplyAll = false;
        /// <summary>
        /// Document subfolder inside each project. Paths are built by appending it directly to the
        /// project path, and relative FileName values begin at its last occurrence.
        /// </summary>
        private string ProjectDocumentFolder = DataStruct.Strings.ConstVariablesStr.ProjectDocumentFolder;
        /// <summary>
        /// Base names for new Word, Excel and PowerPoint files. UniqueName adds a "(n)" suffix to
        /// them.
        /// </summary>
        private string WordFileDefaultName = DataStruct.Strings.MsgBoxStr.WordDefaultName;
        private string ExcelFileDefaultName = DataStruct.Strings.MsgBoxStr.ExcelDefaultName;
        private string PowerPointFileDefaultName = DataStruct.Strings.MsgBoxStr.PPTDefaultName;
        /// <summary>
        /// Debug text placed in ErMsg whenever ParameterData does not have the expected shape.
        /// </summary>
        private string _ParameterWrong = "Parameter was wrong!（for debug）";
        private string _FailCreateXML = "Create Project XML fail";

        /// <summary>
        /// Scratch FileInfo reused by several methods to read or set timestamps and the read-only
        /// flag of one file at a time.
        /// </summary>
        private FileInfo FileInformation = null;
        /// <summary>
        /// While true, UniqueFolderName builds names with an Office-version suffix and not the
        /// localized copy prefix. UpdateProjectOfficeVer sets it only around its call to
        /// CopyProject.
        /// </summary>
        private bool _MutexFolderName = false;
        public OfficeService()
        {
        }

        /// <summary>
        /// The ServiceClass overrides below do no work here. ConnectProvider reports false, the
        /// getters return null and the two service methods are empty.
        /// </summary>
        public override bool ConnectProvider()
        {
            return false;
        }

        public override object GetProviderInfo()
        {
            return null;
        }

        public override void ParseService()
        {
        }

        public override void RequestService()
        {
        }

        public override object GetServiceList()
        {
            return null;
        }

        #region Public Method

        /// <summary>
        /// When Resue form open, For init Setting to prevention 
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PM_ProjectManagerInit(ref ActionStruct Action)
        {
            // Startup checks run in order: Office and product match, OS level, system config,
            // project list, templates, then supported Office. The first failure returns false with
            // its message in Action.Message.
            bool result = false;
            // The match between the installed Office and this product's installation is checked
            // before anything is read from disk, and its message is flagged for display.
            if (!this.OfficeVer.IsMatchingOfficePRInstall )
            {
                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.OfficeVersionIsNotMatching;
                ErMsg.IsShowMsg = true;
                Action.Message = ErMsg;
                return false;
            }

            // Windows 2000 needs at least service pack 2.
            if (OSService.OS.Equals(PROperationSystem.Win2000.ToString()) && (int)OSService.OSServicPackage < 2)
            {
                // The operating-system name is compared as the enum's text, and the service pack
                // is compared after a cast to int.
                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.NotSupportWin2K;
                ErMsg.IsShowMsg = true;
                Action.Message = ErMsg;
                return false;
            }
            // Ends up true when either the first load or the reload inside the catch succeeded. A
            // load that throws and a load that returns false are handled by separate blocks below.
            bool isLoadOK = false;
            try
            {
                isLoadOK = SystemConfigClass.LoadSystemConfigXmlDoc(PowerReuseUtilities.SystemConfigXMLPath);
            }
            catch
            {
                // An unreadable config file is deleted and rebuilt from defaults, then loaded
                // again.
                try
                {
                    // The broken file is removed first, so that creation does not meet the stale
                    // file. A failed delete is ignored and creation is tried anyway.
                    File.Delete(PowerReuseUtilities.SystemConfigXMLPath); 
                }
                catch
                {
 
                }
                // The config path ends in a file name with an extension, so CertificationDirectory
                // only makes sure its parent folder exists.
                CertificationDirectory(PowerReuseUtilities.SystemConfigXMLPath);
                //创建系统配置文档
                if (SystemConfigClass.CreatSystemConfigXmlDoc(PRProductName, PRProductVersion, PRProductSystemLanguage, OSService.OS, OSService.OSLanguage, SystemConfigClass.GetDefaultOfficeSupportInfo(), PowerReuseUtilities.ProjectListXmlPath, PowerReuseUtilities.ContentLiberyXmlPath, PowerReuseUtilities.SystemConfigXMLPath) == false)
                {
                    // The creation error is passed back without display, and startup stops here.
                    ErMsg.Msg = SystemConfigClass.LastError;
                    ErMsg.IsShowMsg = false;
                    Action.Message = ErMsg;
                    return false;
                }
                // This reload decides, through isLoadOK, which branch below runs.
                isLoadOK = SystemConfigClass.LoadSystemConfigXmlDoc(PowerReuseUtilities.SystemConfigXMLPath);
            }
            // The paths stored in the config replace the default project-list and content-library
            // paths only when the config loaded on the first try.
            if (isLoadOK == false)
            {
                // Reached when the load returned false without throwing, or when the reload inside
                // the catch also failed. The file is created again over the same path with the
                // default paths.
                CertificationDirectory(PowerReuseUtilities.SystemConfigXMLPath);
                //创建系统配置文档
                if (SystemConfigClass.CreatSystemConfigXmlDoc(PRProductName, PRProductVersion, PRProductSystemLanguage, OSService.OS, OSService.OSLanguage, SystemConfigClass.GetDefaultOfficeSupportInfo(), PowerReuseUtilities.ProjectListXmlPath, PowerReuseUtilities.ContentLiberyXmlPath, PowerReuseUtilities.SystemConfigXMLPath) == false)
                {
                    ErMsg.Msg = SystemConfigClass.LastError;
                    ErMsg.IsShowMsg = false;
                    Action.Message = ErMsg;
                    return false;
                }
                // The result of this load is not consulted further. Startup goes on with the
                // project-list and content-library paths already held in PowerReuseUtilities.
                isLoadOK = SystemConfigClass.LoadSystemConfigXmlDoc(PowerReuseUtilities.SystemConfigXMLPath);

            }
            else
            {
                // This branch runs whenever isLoadOK is true, which includes a successful reload
                // after the catch rebuilt the file. In that case the default paths just written
                // come back unchanged.
                PowerReuseUtilities.ProjectListXmlPath = SystemConfigClass.ProjectListPath;
                PowerReuseUtilities.ContentLiberyXmlPath = SystemConfigClass.ContentLibraryPath;

            }
            // PMClass is bound to whichever project-list path is now current, so the load below
            // and the later lookups read the same file.
            PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);

            //加载项目列表文档,如果不存在
            if (PMClass.LoadProjectListXmlDoc(PowerReuseUtilities.ProjectListXmlPath) != true)
            {
                // The argument is already a directory, so CertificationDirectory creates it
                // directly unless the directory name itself has an extension.
                CertificationDirectory(Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath));
                //创建项目列表文档,取得PRM实例
                if (ProjectsManager.CreatProjectListXmlDoc(PowerReuseUtilities.ProjectListXmlPath))
                {
                    // A new manager is built after the file is written, so it reads the list that
                    // was just created.
                    PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                    result = true;
                }
                else
                {
                    ErMsg.Msg = PMClass.LastError;
                    ErMsg.IsShowMsg = false;
                    Action.Message = ErMsg;
                    return false;
                }
            }
            // The shared helper's Office version must be set before InitTemplate and any
            // document-type checks.
            SetContainerOfficeVersion();
            // InitTemplate chooses the sample and template folders for the installed Office
            // version, copies in missing templates and the content library, and imports the sample
            // project on a first launch. It also sets Action.Result to whether that first-launch
            // work ran.
            if (InitTemplate(ref Action) == false)
            {
                //安装失败
                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.InitFailMsg;
                ErMsg.IsShowMsg = true;
                Action.Message = ErMsg;
                return false;
            }
            // Clears the PowerPoint recent-file entries in the registry at each start.
            RegistryCommand.DeletePPtRecentConfig();

            //检测支持的Office 版本
            if (GetSuportOfficeInfo() == null)
            {
                // GetSuportOfficeInfo looks for the installed version's code among the supported
                // Office entries returned by SystemConfigClass. No match means this Office is not
                // supported, and startup fails with a shown message.
                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.InstallOfficeVersion;
                ErMsg.IsShowMsg = true;
                Action.Message = ErMsg;
                return false;
            }

            if (OfficeVer.Version == OfficeVersion.Office2003)
            {
                // Office 2003 below SP3 only sets a warning message; startup still reports
                // success.
                if (OfficeVer.OfficSeverPackage< OfficeSP.SP3)
                {
                   ErMsg.Msg = DataStruct.Strings.MsgBoxStr.Office2003Sp2NotInstall;
                   ErMsg.IsShowMsg = true;
                    Action.Message = ErMsg;
                } 
            }
            // Success is reported even when the Office 2003 warning above was put in
            // Action.Message, so callers should look at the message as well as the return value.
            result = true;
            return result;
        }

        /// <summary>
        /// Add new Project to Project list and XMLFile
        /// </summary>
        /// <param name="Action">The Prject Information</param>
        /// <returns>True:Added;False:Not Added</returns>
        public bool PM_AddProjcet(ref ActionStruct Action)
        {
            bool result = false;
            // ParameterData must be an ArrayList whose first item is a PM_NewProjectParameter. It
            // carries the name, path, command type, file counts and import list.
            ArrayList lsArrayList = Action.ParameterData as ArrayList;
            if (lsArrayList == null)
            {
                ErMsg.Msg = _ParameterWrong;
                ErMsg.IsShowMsg = false;
                Action.Message = ErMsg;
                return false;
            }

            PM_NewProjectParameter PM_newproject = lsArrayList[0] as PM_NewProjectParameter;

            // A first item of another type gives the debug message and false, but the method still
            // runs down to its single return.
            if (PM_newproject == null)
            {
                ErMsg.Msg = _ParameterWrong;
                ErMsg.IsShowMsg = false;
                Action.Message = ErMsg;
                result = false;
            }
            else
            {
                // Project names must be unique in the list, regardless of path.
                if (ChcekProjectExistsInProjectList(PM_newproject.ProjectName) == false)
                {
                    // lsReturn is filled only in the FromFiles case, with the import's AcsType and
                    // SkipNum.
                    ArrayList lsReturn = new ArrayList();

                    // PMClass may still be null when project management is used before startup has
                    // created it.
                    if (PMClass == null)
                    {
                        PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                    }
                    string[] strFiles;

                    // lsInfo is filled only in the New case before the use file is created.
                    // FromFiles and Open write a use file with an empty reference list, and
                    // FromFiles adds references later through ImportFiles.
                    List<DataStruct.DocumentRefInfo> lsInfo = new List<DocumentRefInfo>();
                    DataStruct.ProjectInfo _projectinfo = null;
                    // The supported-Office lookup is repeated here, so a project is not created
                    // when the installed version is no longer among the supported ones.
                    DataStruct.OfficeInfo SupportOffice = GetSuportOfficeInfo();

                    if (SupportOffice == null)
                    {
                        ErMsg.Msg = DataStruct.Strings.MsgBoxStr.InstallOfficeVersion;
                        ErMsg.IsShowMsg = true;
                        Action.Message = ErMsg;
                        return false;
                    }

                    // CommandType selects how the project starts. Any value other than New,
                    // FromFiles or Open skips all three cases, and no use file or list entry is
                    // made.
                    switch (PM_newproject.CommandType)
                    {
                        case NewProjectType.New:
                            // The document folder is created under the project path. The folder
                            // constant is appended without a separator, as in every other path
                            // built from it.
                            CertificationDirectory(PM_newproject.ProjectPath + ProjectDocumentFolder);
                            // CreateFile copies the templates in the requested numbers and returns
                            // their paths relative to the project, beginning at the document
                            // folder. On failure ErMsg.Msg already holds the reason.
                            if (CreateFile(PM_newproject.ProjectPath + ProjectDocumentFolder, PM_newproject.WordCount, PM_newproject.ExcelCount, PM_newproject.PowerPointCount, out strFiles))
                            {
                                // Files of a new project are numbered from 1.
                                ArrayFilesToLSDocumentInfo(1, PM_newproject.ProjectPath, strFiles, ref lsInfo);
                            }
                            else
                            {
                                ErMsg.IsShowMsg = false;
                                Action.Message = ErMsg;
                                return false;
                            }
                            // The project's use file is always "<ProjectPath>\<ProjectName>.use".
                            string StUseFileName = PM_newproject.ProjectPath + "\\" + PM_newproject.ProjectName + ".use";

                            // The same version text, language, OS and default Office list are
                            // passed in all three cases. Only lsInfo differs, and it holds the new
                            // files in the New case.
                            if (ProjectClass.CreatProjectXmlDoc(PM_newproject.ProjectName, "1", PRProductSystemLanguage, OSService.OS, OSService.OSLanguage, SystemConfigClass.GetDefaultOfficeSupportInfo(), lsInfo, null, StUseFileName) == false)
                            {
                                ErMsg.Msg = _FailCreateXML;
                                ErMsg.IsShowMsg = false;
                                Action.Message = ErMsg;
                                return false;
                            }
                            // PM_NewProjectParameter is assigned to a ProjectInfo variable, so
                            // both names refer to the same object. The version fields set below
                            // are therefore also seen on PM_newproject.
                            _projectinfo = PM_newproject;

                            ProjectXML = new ProjectClass(StUseFileName);
                            ProjectXML.CreatorName = DataStruct.Strings.ConstVariablesStr.ProductName;
                            ProjectXML.CreatorVersion = DataStruct.Strings.ConstVariablesStr.ProductVersion;
                            // ProjectXML is dropped right after the creator fields are set.
                            // Setting those properties is what persists them.
                            ProjectXML = null;
                            // OfficeIntVer is the enum name of the installed version held by
                            // OfficeServiceHelper, and OfficeExtVer is its display text. Only the
                            // New case fills OfficeExtVer.
                            _projectinfo.OfficeIntVer = OfficeServiceHelper.OfficeVer.ToString();
                            _projectinfo.OfficeExtVer = this.OfficeVer.DisplayVersion;
                            // AddedProject writes the project into the list and fills in its new
                            // ProjectID through the ref argument.
                            if (PMClass.AddedProject(ref _projectinfo))
                            {
                                PM_newproject.ProjectID = _projectinfo.ProjectID;
                                result = true;
                            }
                            break;
                        case NewProjectType.FromFiles:
                            // FromFiles uses the same "<ProjectPath>\<ProjectName>.use" naming as
                            // New.
                            string StUseFileName4 = PM_newproject.ProjectPath + "\\" + PM_newproject.ProjectName + ".use";

                            if (ProjectClass.CreatProjectXmlDoc(PM_newproject.ProjectName, "1", PRProductSystemLanguage, OSService.OS, OSService.OSLanguage, SystemConfigClass.GetDefaultOfficeSupportInfo(), lsInfo, null, StUseFileName4) == false)
                            {
                                ErMsg.Msg = this._FailCreateXML;
                                ErMsg.IsShowMsg = false;
                                Action.Message = ErMsg;
                                return false;
                            }
                            // As in the New case, setting the creator properties is done on a
                            // throwaway ProjectClass instance.
                            ProjectXML = new ProjectClass(StUseFileName4);
                            ProjectXML.CreatorName = DataStruct.Strings.ConstVariablesStr.ProductName;
                            ProjectXML.CreatorVersion = DataStruct.Strings.ConstVariablesStr.ProductVersion;
                            ProjectXML = null;
                            _projectinfo = PM_newproject;
                            _projectinfo.OfficeIntVer = OfficeServiceHelper.OfficeVer.ToString();
                            if (PMClass.AddedProject(ref _projectinfo))
                            {
                                PM_newproject.ProjectID = _projectinfo.ProjectID;
                                // The FromFiles case registers the project first and then imports
                                // files into it. The AcsType and SkipNum from the import are
                                // returned in Action.Message.
                                if (ImportFiles(PM_newproject.ProjectID, PM_newproject.LSImportFile, ref lsInfo))
                                {
                                    lsReturn.Add(this.AcsType);
                                    lsReturn.Add(this.SkipNum);

                                    Action.Message = lsReturn;
                                    result = true;
                                }
                                else
                                {
                                    // An import failure after the list entry was added leaves the
                                    // project registered, with result still false.
                                    ErMsg.Msg = _ParameterWrong;
                                    Action.Message = ErMsg;
                                }
                            }

                            break;
                        case NewProjectType.Open:
                            // Open writes a fresh use file with an empty reference list at
                            // "<ProjectPath>\<ProjectName>.use" and registers it.
                            string StUseFileName5 = PM_newproject.ProjectPath + "\\" + PM_newproject.ProjectName + ".use";

                            if (ProjectClass.CreatProjectXmlDoc(PM_newproject.ProjectName, "1", PRProductSystemLanguage, OSService.OS, OSService.OSLanguage, SystemConfigClass.GetDefaultOfficeSupportInfo(), lsInfo, null, StUseFileName5) == false)
                            {
                                ErMsg.Msg = this._FailCreateXML;
                                ErMsg.IsShowMsg = false;
                                Action.Message = ErMsg;
                                return false;
                            }
                            ProjectXML = new ProjectClass(StUseFileName5);
                            ProjectXML.CreatorName = DataStruct.Strings.ConstVariablesStr.ProductName;
                            ProjectXML.CreatorVersion = DataStruct.Strings.ConstVariablesStr.ProductVersion;
                            ProjectXML = null;
                            _projectinfo = PM_newproject;
                            _projectinfo.OfficeIntVer = OfficeServiceHelper.OfficeVer.ToString();

                            if (PMClass.AddedProject(ref _projectinfo))
                            {
                                PM_newproject.ProjectID = _projectinfo.ProjectID;
                                result = true;
                            }
                            break;
                    }

                    DataStruct.ReturnProjectResult rtPR = new DataStruct.ReturnProjectResult();
                    // GetProjectAllInfo reads the project back from the list by ID and loads its
                    // reconciled document references. Whenever it finds the project, result
                    // becomes true, whatever the switch above returned.
                    if (GetProjectAllInfo(PM_newproject.ProjectID, ref rtPR))
                        result = true;
                    // Action.Message is overwritten with ErMsg here, so the import summary set
                    // above does not reach the caller.
                    Action.Message = ErMsg;
                    Action.Result = rtPR;
                    // Points the dynamic-data service at this project's DynamicDatas folder,
                    // creating the folder and its index on first use.
                    InitDynamicService(rtPR.ProjectID);
                }
                else
                {
                    // The name check above compares names only, so a second project with the same
                    // name in another folder is refused as well.
                    ErMsg.Msg = DataStruct.Strings.MsgBoxStr.ProjectEixstsMsg;
                    ErMsg.IsShowMsg = true;
                    Action.Message = ErMsg;
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// To Serarch the project list file from local hard disk
        /// </summary>
        /// <param name="Action"></param>
        /// <returns>The List of exists project</returns>
        public bool PM_GetProjectList(ref ActionStruct Action)
        {
            if (PMClass == null)
            {
                // Lazily creates the manager when this is the first project-list call.
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
            }
            List<DataStruct.ProjectInfo> lstPri = PMClass.GetProjectList();
            // Passed by ref to GetNotExistsInHardiskProject, which adds each project whose folder
            // still exists. With CheckOfficeVer false, no Office filtering is applied.
            List<DataStruct.ProjectInfo> lsRemoveProject = new List<DataStruct.ProjectInfo>();
            // Projects whose folder no longer exists are removed from the list, and the user is
            // told their names in one message.
            if (lstPri != null && lstPri.Count > 0)
            {
                // 在硬盘中找项目，如果在列表中的项目的路径不存在，将项目从列表中删除
                List<DataStruct.ProjectInfo> lsNotExistsProject = GetNotExistsInHardiskProject(lstPri, ref lsRemoveProject, false);
                // Only projects whose folder is gone come back in lsNotExistsProject. They are
                // removed from the list below.
                if (lsNotExistsProject != null && lsNotExistsProject.Count > 0)
                {
                    StringBuilder stRemoveProjectName = new StringBuilder();
                    int tmpInt = 0;
                    // The names are joined with ", " before every name except the first. Example:
                    // A, B and C give "A, B, C".
                    foreach (DataStruct.ProjectInfo tmpsPRI in lsNotExistsProject)
                    {
                        if (tmpInt == 0)
                        {
                            
                        }
                        else
                        {
                            stRemoveProjectName.Append(", ");
                        }
                        // DeleteProject removes only the list entry. Nothing is deleted on disk,
                        // since the folder is already missing.
                        PMClass.DeleteProject(tmpsPRI.ProjectID);
                        stRemoveProjectName.Append(tmpsPRI.ProjectName);
                        tmpInt++;
                    }
                    // The localized message has a "{[n]}" placeholder that receives the joined
                    // names.
                    PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.HaveRemoveProjectMsg.Replace("{[n]}", stRemoveProjectName.ToString()), DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // Action.Result holds the projects that still exist, not the removed ones.
            Action.Result = lsRemoveProject;
            // The method reports true even when the list is empty or projects were removed.
            return true;
        }

        /// <summary>
        /// Delete the Project in project list
        /// </summary>
        /// <param name="Action">The project id</param>
        /// <returns>True: Deleted;False:Not deleted</returns>
        public bool PM_DeleteProject(ref ActionStruct Action)
        {
            // ParameterData is an ArrayList holding the project ID as a string at index 0 and,
            // optionally, a bool at index 1.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                ErMsg.IsShowMsg = false;
                Action.Message = ErMsg;
                return false;

            }
            string _projectid = lsParam[0] as string;

            if (_projectid == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                ErMsg.IsShowMsg = false;
                Action.Message = ErMsg;
                return false;

            }
            // The path is looked up before the list entry is deleted, because the lookup goes
            // through the list.
            string path = GetProjectPathByID(_projectid);
            if (PMClass == null)
            {
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
            }

            // GetProjectPathByID returns "" and not null for an unknown ID. This block still runs
            // then, and DeleteFolder on a missing directory reports success, so the list deletion
            // below is still attempted.
            if (path != null)
            {
                bool IsRemoveFile = false;
                // An optional second parameter chooses whether the project folder is deleted from
                // disk as well. Without it, only the list entry is removed.
                if (lsParam.Count == 2)
                {
                    // The cast expects a real bool at index 1. UpdateProjectOfficeVer calls this
                    // method with its own ArrayList, whose index 1 is its upgrade-to-new-folder
                    // flag.
                    IsRemoveFile = (bool)lsParam[1];
                }

                if (IsRemoveFile)
                {
                    // DeleteFolder returns true on every path and, when the delete throws, only
                    // records the message in ErMsg.
                    if (!DeleteFolder(path))
                    {
                        Action.Message = ErMsg;
                        return false;
                    }
                }
            }

            // The list entry is removed after any folder deletion, so a folder delete that did not
            // succeed still ends with the entry gone.
            if (PMClass.DeleteProject(_projectid) != true)
            {
                ErMsg.Msg = PMClass.LastError;
                ErMsg.IsShowMsg = false;
                Action.Message = ErMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Update Project to Project List
        /// </summary>
        /// <returns>True: Updated; False: Not Updated</returns>
        public bool PM_UpdateProjcet(ref ActionStruct Action)
        {
            // ParameterData is an ArrayList whose first item is the changed ProjectInfo: the
            // existing ProjectID with the new name and path.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                ErMsg.IsShowMsg = false;
                Action.Message = ErMsg;
                return false;

            }
            // A first item of another type gives null here.
            ProjectInfo _projectinfo = lsParam[0] as ProjectInfo;

            // A rename is refused when the new name already exists in the list.
            if (ChcekProjectExistsInProjectList(_projectinfo.ProjectName) != true)
            {
                if (_projectinfo == null)
                {
                    ErMsg.Msg = this._ParameterWrong;
                    ErMsg.IsShowMsg = false;
                    Action.Message = ErMsg;
                    return false;
                }
                // The ID selects the stored project. path is the requested new folder.
                string id = _projectinfo.ProjectID;
                string path = _projectinfo.ProjectPath;
                // A fresh manager, so the old path read next reflects the current list.
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                // The old folder and old use file come from the stored entry, before UpdateProject
                // overwrites it.
                string PrjPath = GetProjectPathByID(id);
                string OrgXmlPath = GetProjectXmlByID(id);
                // The folder and use file are renamed only when the old path, the new path and the
                // old use file are all known.
                if (PrjPath != null && path != null && OrgXmlPath != null)
                {
                    // ReNameProAndXml moves the folder to the new path and renames the use file
                    // inside to match. It fails when the target folder already exists.
                    if (ReNameProAndXml(PrjPath, path, OrgXmlPath) == false)
                    {
                        Action.Message = ErMsg;
                        return false;
                    }
                }
                // The list entry is rewritten only after the folder move succeeded, so the list
                // and the disk stay in step.
                if (PMClass.UpdateProject(_projectinfo) != true)
                {
                    ErMsg.Msg = PMClass.LastError;
                    ErMsg.IsShowMsg = false;
                    return false;
                }
                // The updated ProjectInfo is returned as it was passed in.
                Action.Result = _projectinfo;
                return true;
            }
            else
            {
                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.ProjectEixstsMsg;
                ErMsg.IsShowMsg = true;
                Action.Message = ErMsg;
                return false;
            }
        }

        /// <summary>
        /// Create a New file(doc,ppt ,xls)
        /// </summary>
        /// <param name="Action"></param>
        /// <returns>True:Create Success;False:Create Fail</returns>
        public bool PM_NewFile(ref ActionStruct Action)
        {
            bool result = false;
            // ParameterData is an ArrayList with a PM_NewProjectParameter holding the project ID
            // and the counts of Word, Excel and PowerPoint files to add.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                ErMsg.IsShowMsg = false;
                Action.Message = ErMsg;
                return false;
            }

            PM_NewProjectParameter PM_newproject = lsParam[0] as PM_NewProjectParameter;
            string id = PM_newproject.ProjectID;
            int WordCount = 0;
            int ExceCount = 0;
            int PowerPointCount = 0;
            // The use-file path doubles as the way to find the project folder: its directory plus
            // the document folder is where CreateFile writes.
            string XmlPath = GetProjectXmlByID(id);
            // Zero or negative counts are treated as zero.
            if (PM_newproject.WordCount > 0)
                WordCount = PM_newproject.WordCount;
            if (PM_newproject.ExcelCount > 0)
                ExceCount = PM_newproject.ExcelCount;
            if (PM_newproject.PowerPointCount > 0)
                PowerPointCount = PM_newproject.PowerPointCount;
            string[] xNames;
            //  创建文件
            if (CreateFile(Path.GetDirectoryName(XmlPath) + ProjectDocumentFolder, WordCount, ExceCount, PowerPointCount, out xNames))
            {

                List<DataStruct.DocumentRefInfo> LSDocRefInfo = new List<DocumentRefInfo>();
                // New files are numbered after the highest existing order.
                ArrayFilesToLSDocumentInfo(GetMaxOrderID(id), XmlPath, xNames, ref LSDocRefInfo);

                // An empty use-file path skips registration, so result stays false.
                if (XmlPath != null && XmlPath.Equals("") == false)
                {
                    ProjectXML = new ProjectClass(XmlPath);
                    // The new references are appended to the project's use file. The list is
                    // passed by ref, and on success the same list is returned as Result.
                    if (ProjectXML.AddDocumentRefs(ref LSDocRefInfo))
                    {
                        result = true;
                        Action.Result = LSDocRefInfo;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get the file list
        /// </summary>
        /// <returns>File list</returns>
        public bool PM_GetFileList(ref ActionStruct Action)
        {
            bool ret = false;
            // ParameterData is an ArrayList whose first item is a PM_ProjectCommandParameter
            // naming the project.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = _ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }

            PM_ProjectCommandParameter _PMPrjParam = lsParam[0] as PM_ProjectCommandParameter;

            if (_PMPrjParam != null)
            {
                // GetDocRefInfoList also reconciles the references with the disk. It may show a
                // message and remove entries whose files are missing, and it returns them sorted
                // by Order.
                List<DataStruct.DocumentRefInfo> lsDocRefInfo = GetDocRefInfoList(_PMPrjParam.ProjcetID);
                Action.Result = lsDocRefInfo;
                ret = true;
            }
             // With a parameter of another type, Result is left untouched and false is returned
             // without a message.
             return ret;
         }

        /// <summary>
        /// Delete the selected file from the selected project
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PM_DeleteFile(ref ActionStruct Action)
        {
            bool result = false;
            // ParameterData is an ArrayList whose first item names the project and lists the
            // DocumentCode values to remove.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }

            PM_ProjectCommandParameter PM_PrjParam = lsParam[0] as PM_ProjectCommandParameter;

            if (PM_PrjParam != null)
            {
                string id = PM_PrjParam.ProjcetID;
                // An unknown ID gives "", which skips the whole deletion, and result stays false.
                string ProjectXmlPath = GetProjectXmlByID(id);
                if (ProjectXmlPath != null && ProjectXmlPath.Equals("") == false)
                {
                    ProjectXML = new ProjectClass(ProjectXmlPath);
                    //Get docrefinfo from the project file
                    List<DataStruct.DocumentRefInfo> DeleteDocRefInfo = new List<DocumentRefInfo>();
                    // The documents to delete are matched by DocumentCode against the codes in the
                    // parameter. Each project entry matches at most once.
                    List<DataStruct.DocumentRefInfo> lsProjetDocRefInfo = ProjectXML.GetProjectDocumentRefList();
                    // The references are read directly from the use file here, without the disk
                    // reconciliation done by GetDocRefInfoList.
                    if (lsProjetDocRefInfo != null && lsProjetDocRefInfo.Count > 0)
                    {
                        foreach (DataStruct.DocumentRefInfo _DocRefInfo in lsProjetDocRefInfo)
                        {
                            if (PM_PrjParam.LSDocumentCode != null && PM_PrjParam.LSDocumentCode.Count > 0)
                            {
                                foreach (string RemoveFile in PM_PrjParam.LSDocumentCode)
                                {
                                    if (PowerReuseUtilities.CompareStr(_DocRefInfo.DocumentCode, RemoveFile))
                                    {
                                        DeleteDocRefInfo.Add(_DocRefInfo);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Delete File 
                    List<string> lsDeleteFile = new List<string>();
                    // The stored FileName values are paths relative to the project folder, for
                    // example beginning with the document folder.
                    foreach (DataStruct.DocumentRefInfo _DocRefInfo in DeleteDocRefInfo)
                    {
                        lsDeleteFile.Add(_DocRefInfo.FileName);
                    }
                    if (lsDeleteFile != null && lsDeleteFile.Count > 0)
                    {
                        // Each name in the list is not itself an existing file, so DeleteFiles
                        // joins it to the project path. A file that cannot be deleted is queued
                        // for deletion at close, and the call still counts as success.
                        if (DeleteFiles(GetProjectPathByID(id), lsDeleteFile))
                        {
                            //Update Infomation file
                            if (ProjectXML.DeleteDocumentRefs(DeleteDocRefInfo))
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            Action.Message = ErMsg;
                            return false;
                        }

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copy the file from Source Project to the target Project
        /// </summary>
        /// <returns></returns>
        public bool PM_CopyFile(ref ActionStruct Action)
        {
            bool IsOk = false;
            // Copy leaves the source documents in place. The shared routine stages, imports and
            // reports the conflict summary.
            IsOk = CopyOrCutPasteFile(ref Action, true);
            return IsOk;
        }

        /// <summary>
        /// Copy the file from Source Project to the target Project and delete the file from source project
        /// </summary>
        /// <returns></returns>
        public bool PM_CutFile(ref ActionStruct Action)
        {
            bool IsOk = false;
            // Cut goes through the same routine with IsCopyPaste false, which also removes the
            // source documents when nothing was skipped.
            IsOk = CopyOrCutPasteFile(ref Action, false);
            return IsOk;
        }

        /// <summary>
        /// To Update the File of Project
        /// </summary>
        /// <returns></returns>
        public bool PM_UpdateFile(ref ActionStruct Action)
        {
            bool result = false;
            // ParameterData is an ArrayList: index 0 is a PM_ProjectCommandParameter with the
            // project and codes, index 1 is the new file name.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }

            PM_ProjectCommandParameter PM_PrjParam = lsParam[0] as PM_ProjectCommandParameter;
            string FileName = lsParam[1] as string;

            if (PM_PrjParam != null)
            {
                List<UpdateDocumentRefInfo> lsUpdateDocRef = new List<UpdateDocumentRefInfo>();
                // Besides returning the reconciled references, this call leaves ProjectXML
                // pointing at the project's use file, and UpdateDocumentRefs below writes through
                // that instance.
                List<DataStruct.DocumentRefInfo> lsDocRefInfo = GetDocRefInfoList(PM_PrjParam.ProjcetID);
                if (lsDocRefInfo != null && lsDocRefInfo.Count > 0)
                {
                    foreach (DataStruct.DocumentRefInfo DocRef in lsDocRefInfo)
                    {
                        if (PM_PrjParam.LSDocumentCode != null && PM_PrjParam.LSDocumentCode.Count > 0)
                        {
                            foreach (string tmpstr in PM_PrjParam.LSDocumentCode)
                            {
                                if (PowerReuseUtilities.CompareStr(DocRef.DocumentCode, tmpstr))
                                {
                                    // Each matched reference yields one update record. Its new
                                    // fields carry the new name, and its Org fields carry the old
                                    // values.
                                    UpdateDocumentRefInfo tmpUpdateDocRef = new UpdateDocumentRefInfo();
                                    tmpUpdateDocRef.Content = DocRef.Content;
                                    tmpUpdateDocRef.CreatedTime = DocRef.CreatedTime;
                                    tmpUpdateDocRef.Document = DocRef.Document;
                                    // The new name becomes both the code and the display name. The
                                    // relative directory of the old file is kept.
                                    tmpUpdateDocRef.DocumentCode = FileName;
                                    tmpUpdateDocRef.DocumentName = FileName;
                                    // The old file's folder is kept and the new name is put after
                                    // it. Example: old "\Docs\a.doc" with new name "b.doc" gives
                                    // "\Docs\b.doc".
                                    tmpUpdateDocRef.FileName = Path.GetDirectoryName(DocRef.FileName).Replace('/', '\\') + "\\" + tmpUpdateDocRef.DocumentName;
                                    tmpUpdateDocRef.Embed = DocRef.Embed;
                                    tmpUpdateDocRef.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    tmpUpdateDocRef.Office = DocRef.Office;
                                    tmpUpdateDocRef.Order = DocRef.Order;
                                    tmpUpdateDocRef.OrgOffice = DocRef.Office;
                                    // OrgOrder, OrgDocument, OrgDocumentCode and OrgDocumentName
                                    // hold the stored values, so UpdateDocumentRefs can find the
                                    // record being replaced.
                                    tmpUpdateDocRef.OrgOrder = DocRef.Order;
                                    tmpUpdateDocRef.OrgDocument = DocRef.Document;
                                    tmpUpdateDocRef.OrgDocumentCode = DocRef.DocumentCode;
                                    tmpUpdateDocRef.OrgDocumentName = DocRef.DocumentName;
                                    lsUpdateDocRef.Add(tmpUpdateDocRef);
                                    break;
                                }
                            }
                        }
                    }

                    // The stored relative FileName values are joined directly to this folder, as
                    // in every other path built from them.
                    string strDocDir = GetProjectPathByID(PM_PrjParam.ProjcetID);
                    foreach (UpdateDocumentRefInfo tmpUpdate in lsUpdateDocRef)
                    {
                        UpdateDocumentRefInfo tmpFilePath = tmpUpdate;
                        foreach (DataStruct.DocumentRefInfo tmpdocref in lsDocRefInfo)
                        {
                            // Each update record is matched back to its stored reference by the
                            // old code, to find the file on disk.
                            if (tmpFilePath.OrgDocumentCode == tmpdocref.DocumentCode)
                            {
                                string sourceName = strDocDir + tmpdocref.FileName;
                                string destName = strDocDir + tmpFilePath.FileName;
                                // The ActionID of the request decides what happens to the file
                                // itself. Any ID other than those checked below leaves the file
                                // untouched and updates only the record.
                                ActionID _actionId = Action.ActionID;

                                // When the old file is already gone, only the reference record is
                                // updated.
                                if (File.Exists(sourceName))
                                {
                                    try
                                    {
                                        // A rename moves the file on disk and refuses an existing
                                        // target. A save-as (and the main window's rename, whose viewer wrote the
                                        // new file) deletes the old file, or queues it for later deletion when it is locked.
                                        if (_actionId == ActionID.PM_RenameFile || _actionId == ActionID.DocumentMove)
                                        {
                                            if (File.Exists(destName))
                                            {
                                                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.FileExistsProMsg;
                                                ErMsg.IsShowMsg = true;
                                                Action.Message = ErMsg;
                                                return false;
                                            }
                                            // The move is done before the record is written, so a
                                            // failed move returns early and leaves the use file
                                            // unchanged.
                                            File.Move(sourceName, destName);
                                        }
                                        else
                                        {
                                            if (_actionId == ActionID.PR_SaveAsFile || _actionId == ActionID.Project_Rename)
                                            {
                                                if (LSSaveAsName == null)
                                                {
                                                    LSSaveAsName = new List<string>();
                                                }

                                                try
                                                {
                                                    File.Delete(sourceName);
                                                }
                                                catch
                                                {
                                                    LSSaveAsName.Add(sourceName);
                                                }

                                            }
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        // Any I/O error from the move or the existence checks ends
                                        // the update with the exception text shown.
                                        ErMsg.Msg = ex.Message;
                                        ErMsg.IsShowMsg = true;
                                        Action.Message = ErMsg;
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    // ProjectXML is the instance last set by GetDocRefInfoList for this project.
                    if (ProjectXML.UpdateDocumentRefs(ref lsUpdateDocRef))
                    {
                        Action.Result = lsUpdateDocRef;
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Import files from Local hard dist to the project
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PM_Import(ref ActionStruct Action)
        {
            bool result = false;
            // ParameterData is an ArrayList: index 0 is a PM_ProjectCommandParameter naming the
            // project, index 1 the list of source file paths.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }
            PM_ProjectCommandParameter PM_PrjParama = lsParam[0] as PM_ProjectCommandParameter;
            List<string> lsImportFiles = lsParam[1] as List<string>;
            List<DocumentRefInfo> DocRefInfo = new List<DocumentRefInfo>();

            // ImportFiles copies each file into the document folder, prompting on name clashes. It
            // fills DocRefInfo with the new references and may offer conversion of older-format
            // files.
            if (ImportFiles(PM_PrjParama.ProjcetID, lsImportFiles, ref DocRefInfo))
            {
                ArrayList lsReturn = new ArrayList();
                // This summary list is built, but Action.Message is not set from it in this
                // method.
                lsReturn.Add(this.AcsType);
                lsReturn.Add(this.SkipNum);
                result = true;
                // Result carries the references added by this import, including any added by a
                // conversion re-import inside ImportFiles.
                Action.Result = DocRefInfo;
            }
            else
            {
                Action.Message = ErMsg;

            }
            return result;
        }

        /// <summary>
        /// Export(SaveAs) file to the destinatin path
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PM_Export(ref ActionStruct Action)
        {
            // Export prompts once per name conflict in the target folder, unless "apply to all"
            // was chosen. With more than one file, that checkbox is offered.
            this.SkipNum = 0;
            bool result = false;

            // ParameterData is an ArrayList: index 0 holds the project and the document codes,
            // index 1 the destination folder.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }
            PM_ProjectCommandParameter PM_PrjPara = lsParam[0] as PM_ProjectCommandParameter;
            string DestPath = lsParam[1] as string;
            if (PM_PrjPara != null)
            {
                if (PM_PrjPara.LSDocumentCode != null && PM_PrjPara.LSDocumentCode.Count > 0)
                {
                    bool IsAddApplyToAllChk = false;
                    if (PM_PrjPara.LSDocumentCode.Count > 1)
                    {
                        IsAddApplyToAllChk = true;
                    }

                    ArrayList lsReturn = new ArrayList();
                    // acsType is local and records the strongest choice in this run. The AcsType
                    // field holds the last dialog choice and is what the switch below acts on.
                    ActionType acsType = ActionType.NonAction;
                    // Parallel lists: source path i is exported to destination path i.
                    List<string> lsExportFile = new List<string>();
                    List<string> lsDestDocName = new List<string>();

                    // One container is used for the whole batch, and its Office version is set
                    // before any export.
                    PRCOM = new OfficeContainer.OfficeContainer();
                    PRCOM.OfficeVersion = OfficeVer.Version;

                    foreach (string DocName in PM_PrjPara.LSDocumentCode)
                    {
                        // The full source path of the document, built from the project folder and
                        // the stored relative name. An unknown code gives "".
                        string tmpFileName = GetFileName(PM_PrjPara.ProjcetID, DocName);
                        // The destination keeps the source file name. Example: "D:\Out" and
                        // "a.doc" give "D:\Out\a.doc".
                        string tmpFile = DestPath + "\\" + Path.GetFileName(tmpFileName);
                        if(File.Exists(tmpFile))
                        {
                            // UniqueName offers the first free "(n)" variant as the suggested
                            // rename. Example: with "a(1).doc" taken, "a(2).doc". Its second
                            // argument is not read.
                            string uniqueName = UniqueName(tmpFile,true);
                            if(!IsApplyAll)
                            {
                                AcsForm = new ActionForm(DataStruct.Strings.MsgBoxStr.FileNameExistsMsg.Replace("{[n]}", Path.GetFileName(tmpFile)), DataStruct.Strings.MsgBoxStr.ExportFileTitleMsg,IsAddApplyToAllChk);
                                // The dialog is seeded with the suggested name, the previous
                                // action and the apply-to-all state.
                                AcsForm.Action(uniqueName, this.AcsType,IsApplyAll);
                                // Brings the parent window to the front before the modal dialog is
                                // shown.
                                DataStruct.WinAPI.SetForegroundWindow(ServiceClass.ParentHwd); 
                                if(AcsForm.ShowDialog() == DialogResult.OK)
                                {
                                    // OK with no action picked counts as Skip.
                                    if (AcsForm.DefaultAction == ActionType.NonAction)
                                    {
                                        AcsType = ActionType.Skip;
                                    }
                                    else
                                        AcsType = AcsForm.DefaultAction;
                                    IsApplyAll = AcsForm.ApplyToAll;
                                    // The user may have edited the suggested name in the dialog,
                                    // and that name is used for a rename.
                                    uniqueName = AcsForm.ItemName;
                                }
                                else
                                {
                                    // Cancelling the dialog counts as Skip for this file only,
                                    // unless apply-to-all was set earlier.
                                    AcsType = ActionType.Skip;
                                }
                            }
                            // When apply-to-all is set, this switch reuses the stored AcsType
                            // without any prompt.
                            switch(AcsType)
                            {
                                case ActionType.Skip:
                                    this.SkipNum ++;
                                    // A skip still counts as success, so an export where every
                                    // file was skipped returns true.
                                    result = true;
                                    // acsType keeps the strongest action seen in this run, rename
                                    // over copy over skip. It is reported back with the skip
                                    // count.
                                    if(acsType == ActionType.NonAction)
                                    {
                                        acsType = ActionType.Skip ;
                                    }
                                    break;
                                 // Overwrite and Copy both export to the original destination
                                 // name, replacing the existing file there.
                                 case ActionType.Overwrite:
                                 case ActionType.Copy:
                                    if (acsType == ActionType.NonAction || acsType == ActionType.Skip)
                                    {
                                        acsType = ActionType.Copy;
                                    }
                                        lsExportFile.Add(tmpFileName);
                                        lsDestDocName.Add(tmpFile);
                                        
                                    break;
                                case ActionType.Rename:
                                    if (acsType != ActionType.Rename)
                                    {
                                        acsType = ActionType.Rename;
                                    }
                                    lsExportFile.Add(tmpFileName);
                                    // A rename exports to the name from the dialog, or to the
                                    // UniqueName suggestion when it was not edited.
                                    lsDestDocName.Add(uniqueName);
                                    break;
                            
                            }
                        }
                        else
                        {
                            // No file at the destination, so the document is exported under its
                            // own name without a prompt.
                            lsExportFile.Add(tmpFileName);
                            lsDestDocName.Add(tmpFile);
                        }

                    }
                    // Message carries [acsType, SkipNum] even when nothing was exported.
                    lsReturn.Add(acsType);
                    lsReturn.Add(SkipNum);
                    Action.Message = lsReturn;
                    if (lsExportFile != null && lsExportFile.Count > 0)
                    {
                        // ExportProject writes each source file to its paired destination through
                        // Office, so the container is needed even for a plain file save.
                        if (PRCOM.ExportProject(lsExportFile.ToArray(), lsDestDocName.ToArray()))
                        {
                            result = true;
                            PRCOM.Dispose();
                        }
                        else
                        {
                            // A failed export keeps result false, unless a skipped file already
                            // set it to true.
                            ErMsg.Msg = DataStruct.Strings.MsgBoxStr.ExportFailMsg;
                            ErMsg.IsShowMsg = true;
                        }
                    }
                }
            }

            // "Apply to all" lasts for one export only.
            IsApplyAll = false;
            return result;
        }

        /// <summary>
        /// Backup files from project and Project List xml file
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PM_Bakup(ref ActionStruct Action)
        {
            bool result = false;

            ArrayList lsReturnParam = new ArrayList();
            List<ProjectInfoDocument> LSProjectDocumentInfo;
            List<string> LSConfigurationFiles;
            List<string> LSContentLiberyFiles;
            // The three out lists are filled from the current project list, the config paths and
            // the content-library folder.
            GetAllProjectDoc(out LSConfigurationFiles, out LSProjectDocumentInfo, out LSContentLiberyFiles);

            // The order of items in Result is fixed: config files, per-project documents, then
            // content-library files.
            lsReturnParam.Add(LSConfigurationFiles);
            lsReturnParam.Add(LSProjectDocumentInfo);
            lsReturnParam.Add(LSContentLiberyFiles);
            Action.Result = lsReturnParam ;
            result = true;

            return result;
        }

        /// <summary>
        /// 获取已经保存的备份的文件列表
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PM_Restore(ref ActionStruct Action)
        {
            bool result = false;

            ArrayList lsReturnParam = new ArrayList();
            // ParameterData is the backup root folder as a plain string and not an ArrayList.
            string SourceFolder = Action.ParameterData as string;
            if (SourceFolder != null)
            {
                List<ProjectInfoDocument> LSProjectDocumentInfo;
                List<string> LSConfigurationFiles;
                List<string> LSContentLiberyFiles;
                // GetSrcFiles reads "Configuration", "Projects" and "ContentLibrary" under that
                // root. Any part it cannot find comes back as null.
                GetSrcFiles(SourceFolder, out LSConfigurationFiles, out LSProjectDocumentInfo, out LSContentLiberyFiles);

                // Result uses the same three-item order as PM_Bakup.
                lsReturnParam.Add(LSConfigurationFiles);
                lsReturnParam.Add(LSProjectDocumentInfo);
                lsReturnParam.Add(LSContentLiberyFiles);
                Action.Result = lsReturnParam;
                result = true;
            }
            else
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 更新工程列表
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PM_RestoreUpdateProjectList(ref ActionStruct Action)
        {
            // ParameterData is the list of restored projects produced by PM_Restore.
            List<ProjectInfoDocument> lsProjectInfoDoc = Action.ParameterData as List<ProjectInfoDocument>;
            if (lsProjectInfoDoc == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }

            // An empty list falls to the else branch and is reported as a parameter error.
            if (lsProjectInfoDoc != null && lsProjectInfoDoc.Count > 0)
            {
                foreach (ProjectInfoDocument tmpProject in lsProjectInfoDoc)
                {
                    // Each restored project is turned into a ProjectInfo carrying every field from
                    // the backup, including its original ID.
                    DataStruct.ProjectInfo ProjectToAdd = new ProjectInfo();
                    ProjectToAdd.ProjectID = tmpProject.ProjectID;
                    ProjectToAdd.ProjectName = tmpProject.ProjectName;
                    ProjectToAdd.ProjectPath = tmpProject.ProjectPath;
                    ProjectToAdd.CreatedTime = tmpProject.CreatedTime;
                    ProjectToAdd.OfficeExtVer = tmpProject.OfficeExtVer;
                    ProjectToAdd.OfficeIntVer = tmpProject.OfficeIntVer;
                    ProjectToAdd.LastModifyTime = tmpProject.LastModifyTime;
                    // A fresh manager in each pass, so a project added in an earlier pass is seen
                    // by the existence check.
                    PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                    string findId = "";
                    bool IsLocateByID = false;
                    bool IsLocateByName = false;
                    // A restored project already listed under the same name keeps its existing ID.
                    // Otherwise it is added first. Either way its fields are then written over the
                    // list entry.
                    CheckIsProjectExsits(ProjectToAdd.ProjectPath + "\\" + ProjectToAdd.ProjectName + ".use", out findId, out IsLocateByID, out IsLocateByName);

                    // The first flag receives the name match from CheckIsProjectExsits, so a
                    // project whose name is not yet listed is added and receives a new ID.
                    if (IsLocateByID == false)
                    {
                        PMClass.AddedProject(ref ProjectToAdd);
                        
                    }
                    else
                    {
                        ProjectToAdd.ProjectID = findId;
                    }
                    // The update writes the restored path, times and versions over the entry,
                    // whether it was just added or already present.
                    if (PMClass.UpdateProject(ProjectToAdd) == false)
                    {
                        ErMsg.Msg = PMClass.LastError;
                        Action.Message = ErMsg;
                        return false;
                    }
                }
                
                 
            }
            else
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get Projewct by id
        /// </summary>
        /// <param name="Action">projectinfo</param>
        /// <returns>true is find,false is not find</returns>
        public bool PE_GetProjectInfoByID(ref ActionStruct Action)
        {
            bool ret = false;
            string param = "";
            // ParameterData is the project ID as a plain string.
            param = Action.ParameterData as string;
            if (param != null)
            {
                // An unknown ID gives a null Result while the method still returns true.
                object projectInfor = GetProjectInfoByID(param);
                ret = true;
                Action.Result = projectInfor;
            }
            else
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
            }
            return ret;
        }

        /// <summary>
        /// Import a project by its use file
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool ImporProject(ref ActionStruct Action)
        {
            bool IsOk = false;
            // ParameterData must be an ArrayList whose first item is the full path of the
            // project's .use file.
            if (Action.ParameterData == null)
            {
                ErMsg.Msg = _ParameterWrong;
                Action.Message = ErMsg;
                IsOk = false;
                return false;
            }
            ArrayList lsParam = Action.ParameterData as ArrayList;
            string StUseFileName = lsParam[0] as string;
            if (StUseFileName != null)
            {
                // The project name and folder come from the use-file path. Example:
                // "C:\A\X\Proj.use" gives name "Proj" and folder "C:\A\X".
                string useFileName = Path.GetFileNameWithoutExtension(StUseFileName);
                string useFilePath = Path.GetDirectoryName(StUseFileName);
                // CheckUseFileFormat only checks that a ProjectClass can be built from the file. A
                // throw there means the file is not a project file.
                if (!CheckUseFileFormat(StUseFileName))
                {
                    Action.Message = ErMsg;
                    ErMsg.IsShowMsg = true;
                    return false;
                }
                // Kept in ProjectXML, because the office code read further down comes from this
                // instance.
                ProjectXML = new ProjectClass(StUseFileName);
                // The project folder name must equal the use-file name. When it does not, and the
                // user agrees, the project's files are copied into a sibling folder named after
                // the use file, and that copy is imported.
                if (Path.GetFileName(useFilePath) != useFileName)
                {
                    if (PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.ProFolderNameDifferentMsg, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        if (ProjectXML.LoadProjectXmlDoc(StUseFileName))
                        {
                            // Reading the references here also drops entries for missing files
                            // before the copy.
                            GetDocRefInfoList(StUseFileName, true);
                            // Only the DynamicDatas folder, the document folder and the use file
                            // are copied. Other files in the old folder stay behind.
                            List<string> tmpFiles = OfficeServiceHelper.GetFolderAllFiles(useFilePath + "\\DynamicDatas");
                            tmpFiles.AddRange(OfficeServiceHelper.GetFolderAllFiles(useFilePath + DataStruct.Strings.ConstVariablesStr.ProjectDocumentFolder));
                            tmpFiles.Add(StUseFileName);
                            // The new folder is a sibling of the old one, named after the use
                            // file. Example: "C:\A\X" with "Proj.use" gives "C:\A\Proj".
                            string NewPath = PowerReuseUtilities.GetDirectoryName(useFilePath) + "\\" + useFileName;
                            // An existing target folder stops the import, so nothing is
                            // overwritten.
                            if (Directory.Exists(NewPath))
                            {
                                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", NewPath);
                                ErMsg.IsShowMsg = true;
                                Action.Message = ErMsg;
                                return false;
                            }
                            Directory.CreateDirectory(NewPath);
                            string[] CopyFiles = tmpFiles.ToArray();
                            for (int i = 0; i < CopyFiles.Length; i++)
                            {
                                // Each copied file keeps its path relative to the old folder.
                                // Example: old "C:\A\X", new "C:\A\Proj", so "C:\A\X\Docs\a.doc"
                                // becomes "C:\A\Proj\Docs\a.doc".
                                string tmpStr = NewPath + "\\" + CopyFiles[i].Remove(0, useFilePath.Length);
                                // Each target path has an extension, so only its parent folders
                                // are created.
                                CertificationDirectory(tmpStr);
                                // Copying with overwrite set, which matters only for files that
                                // appear twice in the gathered list.
                                File.Copy(CopyFiles[i], tmpStr, true);
                            }
                            // From here on, the project is registered from the copy and not from
                            // the original location.
                            useFilePath = NewPath;
                            StUseFileName = useFilePath + "\\" + Path.GetFileName(StUseFileName);

                        }
                        else
                        {
                            ErMsg.Msg = DataStruct.Strings.MsgBoxStr.NotOurProjectFileMsg;
                            ErMsg.IsShowMsg = true;
                            Action.Message = ErMsg;
                            return false;

                        }
                    }
                    else
                    {
                        ErMsg.Msg = DataStruct.Strings.MsgBoxStr.ImportFailMsg;
                        ErMsg.IsShowMsg = true;
                        Action.Message = ErMsg;
                        return false;
                    }
                }
                // A fresh manager, so the existence check below sees the current list.
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                string retProejctID = "";
                bool IsExistsInProjectList = false;
                bool PathAndNameExist = false;
                CheckIsProjectExsits(StUseFileName, out retProejctID, out IsExistsInProjectList, out PathAndNameExist);
                // A listed name at the same path means the project is already imported. A listed
                // name at a different path returns the path and PathIsDiffWithProList, so the
                // caller can decide.
                if (IsExistsInProjectList && PathAndNameExist)
                {
                    // The name and path both match, so the project is already listed; the message
                    // shows the project name.
                    ErMsg.Msg = DataStruct.Strings.MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", useFileName);
                    ErMsg.IsShowMsg = true;
                    Action.Message = ErMsg;
                    return false;
                }
                if (IsExistsInProjectList)
                {
                    // Msg carries the use-file path and not text. The ErrorType tells the caller
                    // to treat it that way.
                    ErMsg.Msg = StUseFileName;
                    ErMsg.IsShowMsg = true;
                    ErMsg.ErrorType = DataStruct.ErrorType.PathIsDiffWithProList ;
                    Action.Message = ErMsg;
                    return false;
                }
                // Created and last-modified times are both set to the import time.
                ProjectInfo proInfo = new ProjectInfo();
                proInfo.CreatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                proInfo.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The name and folder come from the use-file path, after any relocation above.
                proInfo.ProjectName = useFileName;
                proInfo.ProjectPath = useFilePath;
                // A use file without an Office code is recorded with the installed Office version.
                proInfo.OfficeIntVer = (ProjectXML.ProjectOfficeCode == null) ? OfficeServiceHelper.OfficeVer.ToString() : ProjectXML.ProjectOfficeCode;
                proInfo.OfficeExtVer = OfficeServiceHelper.GetOfficeDisplayName((ProjectXML.ProjectOfficeCode == null) ? OfficeServiceHelper.OfficeVer.ToString() : ProjectXML.ProjectOfficeCode );
                // AddedProject fills in the new ID, which GetProjectAllInfo uses to read the
                // project back.
                if (PMClass.AddedProject(ref proInfo))
                {
                    DataStruct.ReturnProjectResult rtPR = new DataStruct.ReturnProjectResult();
                    if (GetProjectAllInfo(proInfo.ProjectID, ref rtPR))
                        IsOk = true;
                    else
                    {
                        Action.Message = ErMsg;
                        IsOk = false;
                    }
                    // Result is set even when reading the project back failed. It is then an empty
                    // ReturnProjectResult.
                    Action.Result = rtPR;
                }
                else
                {
                    ErMsg.Msg = PMClass.LastError;
                    Action.Message = ErMsg;
                }

            }
            return IsOk;
        }

        /// <summary>
        /// Get a unique project's name of tha project root path
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool GetUniProjectName(ref ActionStruct Action)
        {
            bool ret = false;
            // ParameterData is a candidate project folder path. Result is a free full path, not
            // only a name.
            string projectRootPath = Action.ParameterData as string;

            if (projectRootPath != null)
            {
                // The private overload steps "(n)" suffixes until neither the project list nor the
                // disk has the name.
                Action.Result = GetUniProjectName(projectRootPath);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Export one Project
        /// </summary>
        /// <param name="Action">includes parameter:(PM_ProjectCommandParameter)projectID,folder path(if zip yet with zip file name)(string),IsCopyToTemp</param>
        /// <returns></returns>
        public bool ExportProject(ref ActionStruct Action)
        {
            bool IsOk = false;

            // ParameterData is an ArrayList with the project parameter, the destination folder and
            // a zip flag at index 2. A list shorter than three items does not reach the flag
            // check.
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = _ParameterWrong;
                Action.Message = ErMsg;
                return false;

            }
            PM_ProjectCommandParameter PM_PrjParam = lsParam[0] as PM_ProjectCommandParameter;
            string DestPath = lsParam[1] as string;
            bool IsCopyToTemp = false;
            // The third parameter selects a zipped export. The project is copied to temp, zipped
            // to "<DestPath>\<folder>.usz", and the temp copy is removed. A value that is not a
            // bool is treated as false.
            if (lsParam[2] == null)
                IsCopyToTemp = false;
            else
            {
                try
                {
                    IsCopyToTemp = (bool)lsParam[2];
                }
                catch
                {
                }
            }
            if (PM_PrjParam != null)
            {
                string id = PM_PrjParam.ProjcetID;
                // The project folder from the list. An unknown ID gives "", so no files are found
                // and nothing is exported.
                string path = GetProjectPathByID(id);
                if (IsCopyToTemp)
                {
                    // The file list serves only to skip empty projects. The copy below takes the
                    // whole folder.
                    List<string> lsProjectFiles = OfficeServiceHelper.GetFolderAllFiles(path);

                    if (lsProjectFiles != null && lsProjectFiles.Count > 0)
                    {
                        // The staging folder is "<temp>\<project folder name>". Example:
                        // "C:\P\Proj" is staged in "<temp>\Proj".
                        string tmpPath = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(path);
                        if (System.IO.Directory.Exists(tmpPath))
                        {
                            try
                            {
                                // A stale staging folder is removed first. If that fails, the
                                // export stops with no message.
                                Directory.Delete(tmpPath, true);
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        if (CertificationDirectory(tmpPath))
                        {

                            OfficeServiceHelper.CopyFiles(path, tmpPath);

                            // A trailing backslash is ensured before the archive name is appended.
                            DestPath = DestPath.EndsWith("\\") ? DestPath : DestPath + "\\";
                            // Example: DestPath "D:\Out" and project "C:\P\Proj" give
                            // "D:\Out\Proj.usz".
                            string destZipFile = DestPath + System.IO.Path.GetFileName(path) + ".usz";
                            try
                            {

                                if (CertificationDirectory(DestPath))
                                {
                                    // IsOk is true only when ZipFolder reports success. The temp
                                    // copy is removed either way.
                                    if (PowerReuseUtilities.ZipFolder(destZipFile, tmpPath))
                                        IsOk = true;
                                    try
                                    {
                                        // Errors while removing the staging folder are ignored,
                                        // because the archive already exists.
                                        System.IO.Directory.Delete(tmpPath, true);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // ErMsg.Msg comes from CertificationDirectory, which records
                                    // the exception text when the folder cannot be made.
                                    ErMsg.IsShowMsg = true;
                                    Action.Message = ErMsg;
                                }
                            }
                            catch
                            {
                                ErMsg.IsShowMsg = true;
                                Action.Message = ErMsg;
                            }
                        }
                    }
                }
                else
                {
                    // Plain export: the same non-empty check as the zip branch.
                    List<string> lsProjectFiles = OfficeServiceHelper.GetFolderAllFiles(path);
                    if (lsProjectFiles != null && lsProjectFiles.Count > 0)
                    {
                        // A plain export copies the folder to "<DestPath>\<folder name>" and
                        // refuses a target that already exists.
                        string destPath2 = DestPath + "\\" + Path.GetFileName(path);
                        if (Directory.Exists(destPath2))
                        {
                            ErMsg.Msg = DataStruct.Strings.MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", destPath2);
                            ErMsg.IsShowMsg = true;
                            Action.Message = ErMsg;
                            IsOk = false;
                        }
                        else
                        {
                            if (CertificationDirectory(destPath2))
                            {
                                // CopyFiles copies the project folder's contents into the new
                                // folder under the destination.
                                OfficeServiceHelper.CopyFiles(path,destPath2);
                                IsOk = true;
                            }
                            else
                            {
                                ErMsg.IsShowMsg = true;
                                Action.Message = ErMsg;
                                IsOk = false;
                            }


                        }

                    }
                }
            }
            return IsOk;    
        }

        /// <summary>
        /// Copy one project
        /// </summary>
        /// <returns>True:Copy success,False,fail</returns>
        public bool CopyProject(ref ActionStruct Action)
        {
            bool IsOk = false;
            // ParameterData must be an ArrayList whose first item is the source project ID.
            if (Action.ParameterData == null)
            {
                ErMsg.Msg = _ParameterWrong;
                Action.Message = ErMsg;
                IsOk = false;
                return false;
            }
            ArrayList lsParam = Action.ParameterData as ArrayList;
            string SourceProjectID = lsParam[0] as string;
            if (SourceProjectID != null)
            {
                // The source use file must exist on disk before anything is copied.
                string SourceUseFile = GetProjectXmlByID(SourceProjectID);
                if (SourceUseFile == null || SourceUseFile.Equals("") || System.IO.File.Exists(SourceUseFile) == false)
                {
                    ErMsg.Msg = DataStruct.Strings.MsgBoxStr.CanNotReadSourceFile;
                    ErMsg.IsShowMsg = true;
                    ErMsg.ErrorType = ErrorType.GeneralError;
                    Action.Message = ErMsg;
                    IsOk = false;
                }
                else
                {
                    string sourcePath = Path.GetDirectoryName(SourceUseFile);
                    // The copy goes to a free sibling folder. The copied use file keeps the source
                    // name, so it is replaced by one named after the new folder.
                    string retPath = UniqueFolderName(sourcePath);
                    string retProjectName = System.IO.Path.GetFileName(retPath);
                    // The new use file is named after the new folder, with the source use file's
                    // extension.
                    string retUseFile = retPath + "\\" + retProjectName + Path.GetExtension(SourceUseFile);

                    try
                    {
                        // The folder is created before copying, so CopyFiles always has a target.
                        CertificationDirectory(retPath);
                        OfficeServiceHelper.CopyFiles(sourcePath, retPath );
                        // The copied use file is deleted by the name "<source folder name>.use",
                        // the same naming that GetProjectXmlByID produces.
                        System.IO.File.Delete(retPath + "\\" + System.IO.Path.GetFileName(sourcePath) + ".use");
                        // The use file is copied under the new name. Example: source
                        // "C:\P\Proj\Proj.use" into "C:\P\Proj (Office2007)" gives "C:\P\Proj
                        // (Office2007)\Proj (Office2007).use".
                        System.IO.File.Copy(SourceUseFile, retUseFile);

                    }         
                    catch (Exception ex)
                    {
                        ErMsg.Msg = ex.Message;
                        ErMsg.IsShowMsg = true;
                        Action.Message = ErMsg;
                        return false;
                    } 
                    // A fresh manager for the list update, since earlier lookups replaced PMClass.
                    PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                    DataStruct.ProjectInfo PrjInfo = new ProjectInfo();

                    ProjectXML = new  ProjectClass(retUseFile);

                    
                    PrjInfo.CreatedTime =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    PrjInfo.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    PrjInfo.ProjectName = retProjectName;
                    PrjInfo.ProjectPath = retPath;
                    // OfficeIntVer comes from the copied use file. OfficeExtVer comes from the
                    // installed Office, not from the file.
                    PrjInfo.OfficeIntVer = ProjectXML.ProjectOfficeCode;
                    PrjInfo.OfficeExtVer = this.OfficeVer.DisplayVersion;

                    // On success, Result carries the new project with its references, which
                    // UpdateProjectOfficeVer reads.
                    if (PMClass.AddedProject(ref PrjInfo))
                    {
                        DataStruct.ReturnProjectResult rtPR = new DataStruct.ReturnProjectResult();
                        if (GetProjectAllInfo(PrjInfo.ProjectID, ref rtPR))
                        {
                            IsOk = true;
                        }
                        else
                        {
                            Action.Message = ErMsg;
                            IsOk = false;
                        }
                        Action.Result = rtPR;
                    }
                }
            }
            return IsOk;
        }

        /// <summary>
        /// Open Project by PRService,just check project office version
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PR_OpenProject(ref ActionStruct Action)
        {
            bool IsOk = false;
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = _ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }
            // ParameterData is an ArrayList whose first item is the project ID.
            string StProjectID = lsParam[0] as string;

            //测试支持的版本，如果不支持，返回退出......
            if (IsSupportOfficeVer(StProjectID) == false)
            {
                Action.Message = ErMsg;
                return false;
            }
            ReturnProjectResult _ReturnProjectResult = new ReturnProjectResult();
            // GetProjectAllInfo builds the result from the list and the reconciled use file. It
            // may remove references to missing files and show a message.
            if (GetProjectAllInfo(StProjectID, ref _ReturnProjectResult))
            {
                IsOk = true;
                Action.Result = _ReturnProjectResult;
                InitDynamicService(_ReturnProjectResult.ProjectID);
                // UpdateProjectLMT stamps the last-modified time in the list and refreshes the
                // creator name and version in the use file.
                UpdateProjectLMT(StProjectID, null);

            }
            else
            {
               Action.Message = ErMsg;

            }
            return IsOk;
        }

        /// <summary>
        /// Open Project by Use FileName
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool PR_OpenProjectByUSE(ref ActionStruct Action)
        {
            bool IsOk = false;
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = _ParameterWrong;
                Action.Message = ErMsg;
                return false;
            }
            // ParameterData is an ArrayList whose first item is the .use path. ImporProject,
            // called below with the same Action, reads the same item.
            string StUseFileName = lsParam[0] as string;
            string ProjectID = "";
            if (!CheckUseFileFormat(StUseFileName))
            {
                Action.Message = ErMsg;
                return false;
            }
            // The first flag receives the name match and the second the path match, in the order
            // CheckIsProjectExsits declares its out parameters.
            bool IsLocateByID = false;
            bool IsLocateByName = false;
            CheckIsProjectExsits(StUseFileName, out ProjectID, out IsLocateByID, out IsLocateByName);
            // The combination of ID and name found decides the next step. Neither found means
            // import. An ID found under another path means the path differs from the list. Both
            // found means just open.
            if (IsLocateByName == false || IsLocateByID == false)
            {
                if (IsLocateByID == false && IsLocateByName == false)
                {
                    // ImporProject may relocate the project when its folder name differs, and on
                    // success Result carries the project it registered.
                    if (ImporProject(ref Action))
                    {
                        ReturnProjectResult resource = Action.Result as ReturnProjectResult;
                        // The imported project's ID replaces the empty one, so the service setup
                        // and the version check below use it.
                        ProjectID = resource.ProjectID;
                    }
                    else
                    {
                        Action.Message = ErMsg;
                        return false;
                    }
                    IsOk = true;
                }
                else
                {
                    if (IsLocateByID == true && IsLocateByName == false )
                    {
                        ErMsg.Msg = StUseFileName;
                        ErMsg.IsShowMsg = true;
                        ErMsg.ErrorType = ErrorType.PathIsDiffWithProList;
                        Action.Message = ErMsg;
                        return false;
                    }
                    else
                    {
                        // Any other combination is reported as a failed import, and IsOk stays
                        // false.
                        ErMsg.Msg =DataStruct.Strings.MsgBoxStr.FailImportProject;
                        ErMsg.IsShowMsg = true;
                        Action.Message = ErMsg;
                    }
 
                }

            }
            else
            {
                ReturnProjectResult _ReturnProjectResult = new ReturnProjectResult();
                // The project is already listed at this path, so it is only read back by the ID
                // found.
                if (GetProjectAllInfo(ProjectID, ref _ReturnProjectResult))
                    IsOk = true;
                Action.Result = _ReturnProjectResult;
            }
            // The dynamic-data service is started before the Office-version check. A project that
            // fails the check is still the one initialized.
            InitDynamicService(ProjectID);

            //测试支持的版本，如果不支持，返回退出......
            if (ProjectID != null)
            {
                // IsSupportOfficeVer compares the project's Office code with the installed version
                // and fills ErMsg when they are not compatible.
                if (IsSupportOfficeVer(ProjectID) == false)
                {
                    Action.Message = ErMsg;
                    return false;
                }
                UpdateProjectLMT(ProjectID, null);
            }

            return IsOk;
        }

        /// <summary>
        /// Update Doc Ref Info number to PowerReuse by office
        /// </summary>
        /// <returns></returns>
        public bool PR_UpdateOrderID(ref ActionStruct Action)
        {
            bool result = false;
            ArrayList lsParam = Action.ParameterData as ArrayList;
            // ParameterData is an ArrayList: index 0 is the project ID, index 1 a list of
            // references carrying their new Order values.
            if (lsParam != null)
            {
                string projectID = lsParam[0].ToString();
                List<DataStruct.DocumentRefInfo> lsOrderID = lsParam[1] as List<DataStruct.DocumentRefInfo>;
                if (lsOrderID != null && lsOrderID.Count > 0)
                {
                    List<UpdateDocumentRefInfo> lsUpdateDocRefInfo = new List<UpdateDocumentRefInfo>();
                    foreach (DataStruct.DocumentRefInfo tmpDoc in lsOrderID)
                    {
                        // Each new order number is applied to the stored entry with the same code.
                        // The old order is kept as OrgOrder so the update can find the record.
                        List<DataStruct.DocumentRefInfo> lsDocRefInfo = GetDocRefInfoList(projectID);
                        if (lsDocRefInfo != null && lsDocRefInfo.Count > 0)
                        {
                            foreach (DataStruct.DocumentRefInfo tmpOldDoc in lsDocRefInfo)
                            {
                                if (PowerReuseUtilities.CompareStr(tmpDoc.DocumentCode, tmpOldDoc.DocumentCode) == true)
                                {
                                    UpdateDocumentRefInfo tmpUpdateDoc = new UpdateDocumentRefInfo();
                                    tmpUpdateDoc.Content = tmpOldDoc.Content;
                                    tmpUpdateDoc.CreatedTime = tmpOldDoc.CreatedTime;
                                    tmpUpdateDoc.Document = tmpOldDoc.Document;
                                    tmpUpdateDoc.DocumentCode = tmpOldDoc.DocumentCode;
                                    tmpUpdateDoc.DocumentName = tmpOldDoc.DocumentName;
                                    tmpUpdateDoc.FileName = tmpOldDoc.FileName;
                                    tmpUpdateDoc.Embed = tmpOldDoc.Embed;
                                    tmpUpdateDoc.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    tmpUpdateDoc.Office = tmpOldDoc.Office;
                                    // Only Order takes the new value. The other fields are copied
                                    // from the stored reference.
                                    tmpUpdateDoc.Order = tmpDoc.Order;
                                    tmpUpdateDoc.OrgOffice = tmpOldDoc.Office;
                                    tmpUpdateDoc.OrgOrder = tmpOldDoc.Order;
                                    tmpUpdateDoc.OrgDocument = tmpOldDoc.Document;
                                    tmpUpdateDoc.OrgDocumentCode = tmpOldDoc.DocumentCode;
                                    tmpUpdateDoc.OrgDocumentName = tmpOldDoc.DocumentName;

                                    lsUpdateDocRefInfo.Add(tmpUpdateDoc);
                                    break;
                                }
                            }
                        }
                    }
                    if (lsUpdateDocRefInfo != null && lsUpdateDocRefInfo.Count > 0)
                    {
                        // A single call writes all the order changes, through the ProjectXML
                        // instance left by the last GetDocRefInfoList.
                        if (ProjectXML.UpdateDocumentRefs(ref lsUpdateDocRefInfo))
                        {
                            Action.Result = lsUpdateDocRefInfo;
                            result = true;
                        }
                        else
                        {
                            // On failure the message comes from the use-file handler's LastError.
                            ErMsg.Msg = ProjectXML.LastError;
                            Action.Message = ErMsg;
                            result = false;
                        }
                    }                   
                }
            }
            return result;
        }

        /// <summary>
        /// When UserForm closed, PowerReuse does thing here
        /// </summary>
        /// <param name="Action">No use</param>
        /// <returns>  </returns>
        public bool PR_CloseProject(ref DataStruct.ActionStruct Action)
        {
            // Retries the deletes that failed during the session. Any file still locked is dropped
            // from the queue without notice.
            if (LSSaveAsName != null && LSSaveAsName.Count > 0)
            {
                foreach (string tmpStr in LSSaveAsName)
                {
                    try
                    {
                        File.Delete(tmpStr);
                    }
                    catch
                    {
                    }
                }
                // The dynamic-data paths are cleared only when there was something to retry.
                LSSaveAsName = null;
                PowerReuseUtilities.DynamicDataFolderPath = null;
                PowerReuseUtilities.DynamicDataXmlPath = null;
            }
            // Returns false in every case, including after a successful cleanup.
            return false;
        }

        /// <summary>
        /// Get the open project before PowerReuse Closed, recodered in the xml file
        /// </summary>
        /// <param name="Action"></param>
        /// <returns>List(ProjectInfo)</returns>
        public bool PR_GetRecentOpenProject(ref ActionStruct Action)
        {
            PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);

            //Default Number is 5; Control the max number
            int MaxNumber = 5;
            
            List<DataStruct.ProjectInfo> lsReturn = new List<ProjectInfo>();
            // GetRecentProject returns up to the given number of the most recently opened projects
            // from the list.
            List<DataStruct.ProjectInfo> lsProject = PMClass.GetRecentProject(MaxNumber);
            // To store the projct name witch removed by outside
            StringBuilder stRemoveProject = new StringBuilder();
            // With CheckOfficeVer true, projects of the other Office generation are left out of
            // lsReturn but not reported as missing.
            List<DataStruct.ProjectInfo> lsRemoveProjectByOtherSoftware = GetNotExistsInHardiskProject(lsProject, ref lsReturn, true);
            int tmpPR_Number = 0;      
            // The recent list is re-read with a larger count until no entry in it is missing on
            // disk or filtered out. That way up to MaxNumber usable projects come back. Example: 5
            // were asked for and 2 were dropped, so the next read asks for 7.
            while ((lsRemoveProjectByOtherSoftware != null && lsRemoveProjectByOtherSoftware.Count > 0) || (lsProject.Count  - lsReturn.Count > tmpPR_Number ))
            {
                // tmpPR_Number counts the entries dropped in the last pass, either missing or of a
                // non-matching Office generation. It widens the next request and also ends the
                // loop once it stops growing.
                tmpPR_Number = lsProject.Count - lsReturn.Count;
                lsProject = PMClass.GetRecentProject(MaxNumber+tmpPR_Number );
                lsReturn.Clear();
                lsRemoveProjectByOtherSoftware = GetNotExistsInHardiskProject(lsProject, ref lsReturn, true);
                if (lsRemoveProjectByOtherSoftware != null && lsRemoveProjectByOtherSoftware.Count > 0)
                {
                    foreach (DataStruct.ProjectInfo tmpInfor in lsRemoveProjectByOtherSoftware)
                    {
                        // Projects whose folder is gone are removed from the project list for
                        // good, not just hidden from this result.
                        PMClass.DeleteProject(tmpInfor.ProjectID);
                        // Every name is followed by a comma, including the last. Example: A and B
                        // give "A,B,".
                        stRemoveProject.Append(tmpInfor.ProjectName + ",");
                    }
                }

            } 

            // The removal message is shown once, after all passes, only when something was
            // removed.
            if (stRemoveProject != null && !stRemoveProject.ToString().Equals(""))
            {
                PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.HaveRemoveProjectMsg.Replace("{[n]}", stRemoveProject.ToString()), DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Result holds the projects that exist on disk and suit the installed Office, up to
            // MaxNumber of them.
            Action.Result = lsReturn;


            return true;
        }

        /// <summary>
        /// Get the Document Information of the project menu
        /// </summary>
        /// <param name="Action">The project ID(string)</param>
        /// <returns>[object]List of DocumentRefInfo (the FileName in include abs path)</returns>
        public bool PR_GetDocumentList(ref ActionStruct Action)
        {
            bool ret = true;
            // ParameterData is the project ID as a plain string. A null ID gives an empty list,
            // and the method returns true.
            string _StProjectID = Action.ParameterData as string;
            // GetDocAbsPath returns the stored references with absolute paths. Unlike
            // GetDocRefInfoList, it does not check the disk or sort.
            Action.Result = GetDocAbsPath(_StProjectID);
            return ret;
        }

        /// <summary>
        /// Add RefDynamicDataList(insert data)
        /// </summary>
        /// <param name="Aciton"></param>
        /// <returns></returns>
        public bool PR_AddRefDynamicData(ref ActionStruct Aciton)
        {
            bool ret = true;
            // ParameterData is a RefDyDataOperatorParam carrying the project, document, order and
            // dynamic-data list.
            RefDyDataOperatorParam _param = Aciton.ParameterData as RefDyDataOperatorParam;

            // The entry is recorded under the installed Office version's code, not under the
            // project's own code.
            string _OfficeCode = OfficeServiceHelper.OfficeVer.ToString();
            string _DocCode = _param.DocumentCode;
            string _DocType = _param.DocumentType.ToString();
            int _OrderId = _param.Order;
            string _ProjectID = _param.ProjectID;
            List<RefDynamicData> _refDyDatas = _param.RefDynamicDataList;
            string _ProjectXmlPath = GetProjectXmlByID(_ProjectID);
            // The project's use file is opened fresh for this write.
            ProjectXML = new ProjectClass(_ProjectXmlPath);

            if (ProjectXML.AddRefDynamicData(_OfficeCode, _DocType, _DocCode, _OrderId, _refDyDatas) == true)
            {
                ret = true;
            }
            // The method returns true whatever AddRefDynamicData reports.
            return ret;
        }

        /// <summary>
        /// Converts documents between Office formats. ParameterData holds two parallel path lists:
        /// sources at index 0 and targets at index 1. Both must be non-empty, and
        /// TransferVersionData's result is returned.
        /// </summary>
        public bool UpdateDocuemts(ref ActionStruct Action)
        {
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                return false;
            }
            if (lsParam.Count == 2)
            {
                List<string> _souDocs = lsParam[0] as List<string>;
                List<string> _desDocs = lsParam[1] as List<string>;
                if (_souDocs != null && _souDocs.Count > 0 && _desDocs !=null && _desDocs.Count > 0)
                {
                    PRCOM = new OfficeContainer.OfficeContainer();
                    PRCOM.OfficeVersion = OfficeVer.Version;
                    if (PRCOM.TransferVersionData(_souDocs.ToArray(),_desDocs.ToArray()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

       /// <summary>
       /// Update Project Office Version
       /// </summary>
       /// <param name="Action">(string) Project use file path , or project id ,(boolean)bool IsUpgradeToNewFolder</param>
       /// <returns></returns>
        public bool UpdateProjectOfficeVer(ref ActionStruct Action)
        {
            bool IsOK = false;
            string useFile = "";
            string _ProjectID = "";
            bool IsUpgradeToNewFolder = false;
            // The fixed temp folder holds a copy of the whole project. When an in-place upgrade
            // fails part-way, the copy is written back over the project folder. It is deleted at
            // the end on every path.
            string BackFolder = System.IO.Path.GetTempPath() + "PRBackup";
            // ParameterData is an ArrayList: index 0 is a use-file path or a project ID, index 1
            // the upgrade-to-new-folder flag.
            ArrayList ls = Action.ParameterData as ArrayList;
            if (ls == null)
            {
                ErMsg.Msg = _ParameterWrong;
                return false;
            }
            useFile = ls[0] as string;
            // The flag is parsed from its text, so a bool or the strings "True" and "False" are
            // both accepted.
            IsUpgradeToNewFolder = bool.Parse(ls[1].ToString());
            if (useFile == null)
            {
                ErMsg.Msg = _ParameterWrong;
                return false;
            }
            // A value that is not an existing file is taken as a project ID, and its use file is
            // looked up in the list.
            if (!File.Exists(useFile))
            {
                _ProjectID = useFile;
                useFile = GetProjectXmlByID(_ProjectID);
                if (useFile.Equals("") || !File.Exists(useFile))
                {
                    // The removed-project message is reused, with the looked-up use-file path in
                    // place of the name.
                    ErMsg.Msg = DataStruct.Strings.MsgBoxStr.HaveRemoveProjectMsg.Replace("{[n]}",useFile);
                    ErMsg.IsShowMsg = true;
                    _ProjectID = "";
                    Action.Message = ErMsg;
                    return false;

                }
            }
            else
            {
                // An existing use file is matched to its list entry by both name and folder. ""
                // means no match.
                _ProjectID = GetProjectIDByUse(useFile);
            }
            // The use-file path in the first parameter is swapped for the project ID. CopyProject
            // and PM_DeleteProject, called later with this same Action, read an ID from index 0.
            ls[0] = _ProjectID;
            Action.ParameterData = ls ;

            List<DataStruct.DocumentRefInfo> LSProjectDocInfo = new List<DocumentRefInfo>();
            //To upgrade to new folder
            if (IsUpgradeToNewFolder)
            {
                // This flag switches UniqueFolderName to the "(<Office version>)" suffix for the
                // copied folder. It must be cleared again right after CopyProject.
                _MutexFolderName = true;
                // CopyProject reads the ID from ls[0] and copies the project into a
                // version-suffixed sibling folder.
                if (CopyProject(ref Action))
                {
                    ReturnProjectResult rtPrs = Action.Result as ReturnProjectResult;
                    // The references of the new copy are what gets converted.
                    LSProjectDocInfo = rtPrs.LSProjectDocumentRefInfo;
                    _ProjectID = rtPrs.ProjectID ;
                    ls[0] = _ProjectID;
                    Action.ParameterData = ls;
                    // From here on, useFile points at the copy, so the conversion and all XML
                    // updates act on the new folder and not on the source.
                    useFile = rtPrs.ProjectPath + "\\" + rtPrs.ProjectName + ".use";
                }
                _MutexFolderName = false;
            }
            else
            {
                // A leftover backup from an earlier run is removed. A failed delete is ignored,
                // and CopyFiles then writes into the remaining folder.
                if (Directory.Exists(BackFolder))
                {
                    try
                    {
                        Directory.Delete(BackFolder, true);
                    }
                    catch
                    {
                    }
                }
                // The backup is taken only for in-place upgrades. An upgrade to a new folder
                // leaves the source untouched and rolls back by deleting the copy.
                OfficeServiceHelper.CopyFiles(Path.GetDirectoryName(useFile), BackFolder);
                // The in-place mode reads the references of the original project.
                LSProjectDocInfo = GetDocRefInfoList(_ProjectID);

            }
            List<string> LSOriginalFile = new List<string>();
            List<string> LSTargetFile = new List<string>();

            if (LSProjectDocInfo != null && LSProjectDocInfo.Count > 0)
            {
                List<UpdateDocumentRefInfo> LSUpdate = new List<UpdateDocumentRefInfo>();
                foreach (DataStruct.DocumentRefInfo tmp in LSProjectDocInfo)
                {
                    // Each reference gets one update record. The Org fields hold the current
                    // values, so UpdateDocumentRefs finds the record.
                    UpdateDocumentRefInfo upDocInfo = new UpdateDocumentRefInfo();
                    upDocInfo.Content = tmp.Content;
                    upDocInfo.CreatedTime = tmp.CreatedTime;
                    upDocInfo.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    upDocInfo.Document = tmp.Document;
                    upDocInfo.Embed = tmp.Embed;
                    // Office is set to the installed version for every document, whichever branch
                    // follows.
                    upDocInfo.Office = OfficeVer.Version.ToString();
                    upDocInfo.Order = tmp.Order;
                    upDocInfo.OrgDocument = tmp.Document;
                    upDocInfo.OrgDocumentCode = tmp.DocumentCode;
                    upDocInfo.OrgDocumentName = tmp.DocumentName;
                    upDocInfo.OrgOffice = tmp.Office;
                    upDocInfo.OrgOrder = tmp.Order;
                    upDocInfo.RefDynamicDataList = tmp.RefDynamicDataList;
                    // Under Office2007 every document is converted to the new format. An "x" is
                    // appended to the code, name and relative file name. Example: "\Docs\a.doc"
                    // becomes "\Docs\a.docx".
                    if (OfficeVer.Version == OfficeVersion.Office2007)
                    {
                        upDocInfo.DocumentCode = tmp.DocumentCode + "x";
                        upDocInfo.DocumentName = tmp.DocumentName + "x";
                        upDocInfo.FileName = tmp.FileName + "x";
                    }
                    else
                    {
                        upDocInfo.DocumentCode = tmp.DocumentCode ;
                        upDocInfo.DocumentName = tmp.DocumentName;
                        upDocInfo.FileName = tmp.FileName;
                    }
                    // Source and target are full paths under the use file's folder, built from the
                    // old and new relative names.
                    string OrgFile = Path.GetDirectoryName(useFile) + tmp.FileName;
                    LSOriginalFile.Add(OrgFile);
                    string TargetFile = Path.GetDirectoryName(useFile) + upDocInfo.FileName;
                    LSTargetFile.Add(TargetFile);
                    LSUpdate.Add(upDocInfo);

                }

                // Empty arrays are used when there is nothing to convert, so no null reaches the
                // container.
                string[] OriginalFiles = new string[0];
                string[] TargetFiles = new string[0];

                if (LSOriginalFile != null && LSTargetFile != null && LSOriginalFile.Count > 0)
                {
                    OriginalFiles = LSOriginalFile.ToArray();
                    TargetFiles = LSTargetFile.ToArray();
                }

                bool UpdateFileOk = false;
                if (OfficeVer.Version == OfficeVersion.Office2007)
                {
                    // Conversion goes through a new container set to the installed version.
                    PRCOM = new OfficeContainer.OfficeContainer();
                    PRCOM.OfficeVersion = OfficeVer.Version;
                    // On conversion failure the backup is copied back and the project is removed
                    // from the list. The error is reported through Action.Message.
                    if (!PRCOM.TransferVersionData(OriginalFiles, TargetFiles))
                    {
                        // The backup in the temp folder is copied back over the project folder.
                        OfficeServiceHelper.CopyFiles(BackFolder, System.IO.Path.GetDirectoryName(useFile));
                        // ls still holds the flag at index 1, which PM_DeleteProject reads as its
                        // delete-folder flag when it is a bool. A new-folder copy is then removed
                        // from disk, while an in-place project keeps its folder and loses only its
                        // list entry.
                        PM_DeleteProject(ref Action);
                        ErMsg.Msg = DataStruct.Strings.MsgBoxStr.FailUpgradeProjectFiles;
                        ErMsg.IsShowMsg = true;
                        Action.Message = ErMsg;

                    }
                    else
                    {
                        UpdateFileOk = true;
                        try
                        {
                            if (LSOriginalFile != null)
                            {
                                // The old-format originals are deleted only after all conversions
                                // succeed. A file that cannot be deleted is left in place without
                                // an error.
                                foreach (string _S in LSOriginalFile)
                                {
                                    try
                                    {
                                        File.Delete(_S);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch (System.Exception _e)
                        {
                            ErMsg.Msg = _e.Message;
                        }

                    }
                    // The container is disposed whether or not the conversion succeeded.
                    PRCOM.Dispose();
                }
                else
                {
                    // Versions other than Office2007 keep their file names, so only the reference
                    // records are rewritten.
                    UpdateFileOk = true;
                }

                if (UpdateFileOk)
                {
                    // Opened from the current use file, which is the copy in new-folder mode.
                    ProjectXML = new ProjectClass(useFile);
                    // The new codes, names, paths and Office values are written over the stored
                    // records.
                    if (ProjectXML.UpdateDocumentRefs(ref LSUpdate))
                    {
                        ReturnProjectResult rtMain = new ReturnProjectResult();
                        if (GetProjectAllInfo(_ProjectID, ref rtMain))
                        {
                            // ReturnProjectResult is assigned to a ProjectInfo variable, so both
                            // refer to one object. The versions set here also appear in the rtMain
                            // returned as Result.
                            ProjectInfo rtProject = rtMain;
                            rtProject.OfficeExtVer = OfficeVer.DisplayVersion;
                            rtProject.OfficeIntVer = OfficeVer.Version.ToString();
                            PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);

                            // The list entry is rewritten with the installed Office's code and
                            // display name.
                            if (PMClass.UpdateProject(rtProject))
                            {
                                string useFilePath = System.IO.Path.GetDirectoryName(useFile);
                                
                                // The dynamic-data service is re-pointed at the upgraded folder
                                // before CL_UpgradeItem runs. Otherwise it would upgrade the
                                // previously opened project's data.
                                InitDynamicServiceByPath(useFilePath);
                                // The dynamic-data upgrade must succeed too. A null service counts
                                // as a failure.
                                if (_DynamicDataService != null && _DynamicDataService.CL_UpgradeItem())
                                {
                                    //成功
                                    Action.Result = rtMain;
                                           
                                    IsOK = true;
                                }
                                else
                                {
                                    // Rollback depends on the mode. A new-folder upgrade drops the
                                    // copied project, while an in-place upgrade restores the
                                    // backup.
                                    if (IsUpgradeToNewFolder)
                                    {
                                        PM_DeleteProject(ref Action);
                                    }
                                    else
                                    {
                                        OfficeServiceHelper.CopyFiles(BackFolder, System.IO.Path.GetDirectoryName(useFile));
                                    }

                                    // The rollback message for the dynamic-data step is flagged
                                    // for display.
                                    ErMsg.Msg = DataStruct.Strings.MsgBoxStr.FailUpgradeProjectDynData;
                                    ErMsg.IsShowMsg = true;
                                    IsOK = false;
                                }
                            }
                            else
                            {
                                IsOK = false;
                                ErMsg.Msg = PMClass.LastError;
                                // The same PM_DeleteProject call as above. Whether the folder is
                                // also removed depends on the flag still held at index 1.
                                PM_DeleteProject(ref Action);
                            }
                        }
                        else
                        {
                            Action.Message = ErMsg;
                            PM_DeleteProject(ref Action);
                            IsOK = false;
                        }

                    }
                    else
                    {
                        if (IsUpgradeToNewFolder)
                        {
                            PM_DeleteProject(ref Action);
                        }
                        else
                        {
                            OfficeServiceHelper.CopyFiles(BackFolder, System.IO.Path.GetDirectoryName(useFile));
                        }
                        // The error text comes from the use-file handler that refused the update.
                        ErMsg.Msg = ProjectXML.LastError;
                        IsOK = false;
                    }
                }
            }

            try
            {
                // The backup folder is removed at the end, and a failed delete is ignored.
                System.IO.Directory.Delete(BackFolder, true);
            }
            catch
            {

            }

            // ErMsg is always attached, even on success, so callers must check the return value
            // and not the message.
            Action.Message = ErMsg;

            return IsOK;
        }

        /// <summary>
        /// Check the project zip file and copy its content to the destination folder
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool CheckProjectZipFormat(ref ActionStruct Action)
        {
            bool IsOk = false;
            // ParameterData is an ArrayList: index 0 is the archive path, index 1 the destination
            // folder.
            ArrayList ls = Action.ParameterData as ArrayList;

            // Expects the .usz path and a destination folder. The archive is unpacked to a fixed
            // temp folder, and its project is copied into "<dest>\<project name>". Result is the
            // new use-file path.
            if ((ls == null) || (ls.Count < 2))
            {
                return false;
            }
            else
            {
                string UsePath = ls[0] as string;
                string TmpUseFile = "";
                // The private overload unpacks the archive to temp and returns the first .use file
                // found in it.
                if (UsePath != null && CheckProjectZipFormat(UsePath, ref TmpUseFile))
                {
                    string DestPath = ls[1] as string;

                    if (DestPath != null && !DestPath.Equals(""))
                    {
                        // The project name comes from the unpacked use file. Example: "Proj.use"
                        // with destination "D:\Out" gives "D:\Out\Proj".
                        string tmpProjectName = System.IO.Path.GetFileNameWithoutExtension(TmpUseFile);
                        if (DestPath.EndsWith("\\"))
                            DestPath += tmpProjectName;
                        else
                            DestPath = DestPath + "\\" + tmpProjectName;
                        CertificationDirectory(DestPath);
                        // The whole folder holding the unpacked use file is copied, not just the
                        // use file.
                        OfficeServiceHelper.CopyFiles(System.IO.Path.GetDirectoryName(TmpUseFile), DestPath);
                        List<string> tmpStr = new List<string>(); 
                        DestPath = DestPath + "\\" + System.IO.Path.GetFileName(TmpUseFile);
                        tmpStr.Add(DestPath); 
                        // Result is a one-item list holding the new use-file path, ready for an
                        // import call.
                        Action.Result = tmpStr;
                        IsOk = true;
                    }
                }
                else
                {
                    // A non-.usz path or an archive without a readable use file gives the
                    // not-our-file message.
                    ErMsg.Msg = DataStruct.Strings.MsgBoxStr.NotOurProjectFileMsg;
                    ErMsg.IsShowMsg = true;
                    Action.Message = ErMsg;
                }
            }
            return IsOk;
        }
        #endregion

        #region private method

        /// <summary>
        /// Move Template FileName from Install path to the record path in the MSConfig.xml
        /// </summary>
        private bool InitTemplate(ref ActionStruct Acs)
        {
            bool IsOk = false;

            // The sample project's folder name is taken before the version subfolder is appended
            // below.
            string installTempateProjectFolderName = System.IO.Path.GetFileName(PowerReuseUtilities.SampleProjectInstallPath);
            // The sample paths receive a version subfolder. Office2000 and Office2002 share
            // "2002". Example: "...\Samples" becomes "...\Samples\2003" under Office2003. Any
            // other version leaves both paths unchanged.
            switch (OfficeVer.Version)
            {
                case OfficeVersion.Office2000:
                    {
                        PowerReuseUtilities.SampleLibraryInstallPath += "\\2002";
                        PowerReuseUtilities.SampleProjectInstallPath += "\\2002";
                    } break;
                case OfficeVersion.Office2002:
                    {
                        PowerReuseUtilities.SampleLibraryInstallPath += "\\2002";
                        PowerReuseUtilities.SampleProjectInstallPath += "\\2002";
                    } break;
                case OfficeVersion.Office2003:
                    {
                        PowerReuseUtilities.SampleLibraryInstallPath += "\\2003";
                        PowerReuseUtilities.SampleProjectInstallPath += ("\\2003");
                    } break;
                case OfficeVersion.Office2007:
                    {
                        PowerReuseUtilities.SampleLibraryInstallPath += ("\\2007");
                        PowerReuseUtilities.SampleProjectInstallPath += ("\\2007");
                    } break;
            }

            //如果当前Content Library不存在,就复制Sample Content Library到到该位置 
            if (!File.Exists(PowerReuseUtilities.ContentLiberyXmlPath))
            {
                // The content library is seeded from the version's sample library only when its
                // XML file is missing.
                string tempdir = Path.GetDirectoryName(PowerReuseUtilities.ContentLiberyXmlPath);

                if (!Directory.Exists(tempdir))
                {
                    Directory.CreateDirectory(tempdir);
                }
                OfficeServiceHelper.CopyFiles(PowerReuseUtilities.SampleLibraryInstallPath, tempdir);


            }

            //如果模板文件夹,不存在复制安装的模板文件夹 
            if (File.Exists(OfficeVer.WordTemplatePath) && File.Exists(OfficeVer.ExcelTemplatePath) && File.Exists(OfficeVer.PowerPointTemplatePath))
            {
                IsOk = true;
            }
            else
            {
                try
                {
                    string tempdir = Path.GetDirectoryName(OfficeVer.WordTemplatePath);
                    if (!Directory.Exists(tempdir))
                    {
                        Directory.CreateDirectory(tempdir);
                    }
                    OfficeServiceHelper.CopyFiles(PowerReuseUtilities.TemplateInstallPath, tempdir);
                    IsOk = true;
                }
                catch (Exception ex)
                {
                    // A failed template copy returns false, and startup then reports its
                    // init-failure message.
                    ErMsg.Msg = ex.Message;
                    IsOk = false;
                }

            }

            // Only on the current user's first launch: any earlier sample project is removed, the
            // sample is re-copied and imported, and the saved settings are upgraded. Acs.Result
            // tells the caller whether this ran.
            if (RegistryCommand.CheckCurUserFirstLauchPR() == true)
            {
                Acs.Result = true;
                // The sample project goes under the default project folder, keeping its install
                // folder name.
                string destproject = PowerReuseUtilities.DefaultProPath + "\\" + installTempateProjectFolderName;
                try
                {
                    // A failure to remove the old sample is recorded and ignored, so the fresh
                    // copy still goes ahead.
                    DeleteProjectByUse(destproject + "\\" +System.IO.Path.GetFileName(destproject) +".use");

                }
                catch (Exception _e)
                {
                    ErMsg.Msg = _e.Message;
                }
                if (Directory.Exists(destproject) != true)
                {
                    Directory.CreateDirectory(destproject);
                }

                // The version-specific sample project is copied into the default project folder.
                OfficeServiceHelper.CopyFiles(PowerReuseUtilities.SampleProjectInstallPath, destproject);
                ActionStruct _as = new ActionStruct();
                ArrayList lsParam = new ArrayList();
                lsParam.Add(destproject + "\\" + installTempateProjectFolderName + ".use");
                _as.ParameterData = lsParam;
                // The import runs with its own ActionStruct, so its result and messages do not
                // reach the caller.
                ImporProject(ref _as);
                try
                {
                    string tempdir = Path.GetDirectoryName(OfficeVer.WordTemplatePath);
                    if (!Directory.Exists(tempdir))
                    {
                        Directory.CreateDirectory(tempdir);
                    }
                    // On first launch the templates are copied again even when they exist,
                    // overwriting any older ones.
                    OfficeServiceHelper.CopyFiles(PowerReuseUtilities.TemplateInstallPath, tempdir);
                    IsOk = true;

                    // The settings upgrade runs only on first launch, after the template copy.
                    UpgradeSettingFrom10To11();
                }
                catch (Exception ex)
                {
                    ErMsg.Msg = ex.Message;
                    IsOk = false;
                }
            }
            else
            {
                Acs.Result = false;
            }
            return IsOk;
        }

        /// <summary>
        /// Copies the installed version into the static helper that several helpers read when
        /// comparing Office generations and building document entries.
        /// </summary>
        private void SetContainerOfficeVersion()
        {
            OfficeServiceHelper.OfficeVer = OfficeVer.Version;
        }

        /// <summary>
        /// Create a file in a folder/ starup template
        /// </summary>
        /// <param name="ProjectPath"></param>
        /// <param name="WordCount"></param>
        /// <param name="ExcelCount"></param>
        /// <param name="PowerPointCount"></param>
        /// <param name="FileNames"></param>
        /// <returns></returns>
        private bool CreateFile(string ProjectPath, int WordCount, int ExcelCount, int PowerPointCount, out string[] FileNames)
        {
            // The output array is sized for all three kinds at once. Word fills indexes
            // 0..WordCount-1, then Excel, then PowerPoint, each continuing the index.
            FileNames = new string[WordCount + ExcelCount + PowerPointCount];

            try
            {
                if (System.IO.Directory.Exists(ProjectPath) != true)
                {
                    System.IO.Directory.CreateDirectory(ProjectPath);
                }
                try
                {
                    // A missing template stops creation part-way. Files already copied stay on
                    // disk and FileNames keeps null entries.
                    for (int i = 0; i < WordCount; i++)
                    {
                        string retVal = "";
                        string UniqueFileName = "";
                        // The base name gets the Word extension of the installed Office, from
                        // OfficeVer.
                        UniqueFileName = ProjectPath + "\\" + WordFileDefaultName + OfficeVer.WrodExtension;
                        // UniqueName always adds a suffix, even when the base name is free.
                        // Example: "<name>.<ext>" becomes "<name>(1).<ext>", or "(2)" when "(1)"
                        // exists.
                        UniqueFileName = UniqueName(UniqueFileName,false);
                        // Only the tail from the document folder is returned, so the names are
                        // relative like the stored FileName values.
                        retVal = UniqueFileName.Substring(UniqueFileName.LastIndexOf(ProjectDocumentFolder), UniqueFileName.Length - UniqueFileName.LastIndexOf(ProjectDocumentFolder));

                        if (System.IO.File.Exists(this.OfficeVer.WordTemplatePath))
                        {
                            // The template is copied to the new name. The copy is refused if the
                            // name was taken between the uniqueness check and here.
                            System.IO.File.Copy(this.OfficeVer.WordTemplatePath, UniqueFileName);
                            FileInformation = new FileInfo(UniqueFileName);
                            // The write time is set to now, so the file copied from the template
                            // does not keep the template's own timestamp.
                            FileInformation.LastWriteTime = DateTime.Now;

                        }
                        else
                        {
                            ErMsg.Msg = DataStruct.Strings.MsgBoxStr.TemplateNotExistsMsg;
                            ErMsg.IsShowMsg = true;
                            return false;
                        }

                        FileNames[i] = retVal;

                    }
                    // Excel files continue the index after the Word files. Example: 2 Word and 1
                    // Excel fill indexes 0 and 1, then 2.
                    for (int i = WordCount; i < WordCount + ExcelCount; i++)
                    {
                        string retVal = "";
                        string UniqueFileName = "";
                        UniqueFileName = ProjectPath + "\\" + ExcelFileDefaultName + OfficeVer.ExcelExtension;
                        UniqueFileName = UniqueName(UniqueFileName,false);

                        retVal = UniqueFileName.Substring(UniqueFileName.LastIndexOf(ProjectDocumentFolder), UniqueFileName.Length - UniqueFileName.LastIndexOf(ProjectDocumentFolder));
                        if (System.IO.File.Exists(this.OfficeVer.ExcelTemplatePath))
                        {
                            System.IO.File.Copy(this.OfficeVer.ExcelTemplatePath, UniqueFileName);
                            FileInformation = new FileInfo(UniqueFileName);
                            FileInformation.LastWriteTime = DateTime.Now;


                        }
                        else
                        {
                            ErMsg.Msg = DataStruct.Strings.MsgBoxStr.TemplateNotExistsMsg;
                            ErMsg.IsShowMsg = true;
                            return false;
                        }
                        FileNames[i] = retVal;

                    }
                }
                catch (Exception ex)
                {
                    // This catch covers the Word and Excel loops. The PowerPoint loop below is
                    // covered by the outer catch.
                    ErMsg.Msg = ex.Message;
                    return false;
                }
                // PowerPoint files fill the remaining indexes after Word and Excel.
                for (int i = WordCount + ExcelCount; i < WordCount + ExcelCount + PowerPointCount; i++)
                {
                    string retVal = "";
                    string UniqueFileName = "";
                    UniqueFileName = ProjectPath + "\\" + PowerPointFileDefaultName + OfficeVer.PowerPointExtension;
                    UniqueFileName = UniqueName(UniqueFileName,false);
                    retVal = UniqueFileName.Substring(UniqueFileName.LastIndexOf(ProjectDocumentFolder), UniqueFileName.Length - UniqueFileName.LastIndexOf(ProjectDocumentFolder));
                    if (System.IO.File.Exists(this.OfficeVer.PowerPointTemplatePath))
                    {
                        System.IO.File.Copy(this.OfficeVer.PowerPointTemplatePath, UniqueFileName);
                        FileInformation = new FileInfo(UniqueFileName);
                        FileInformation.LastWriteTime = DateTime.Now;


                    }
                    else
                    {
                        ErMsg.Msg = DataStruct.Strings.MsgBoxStr.TemplateNotExistsMsg;
                        ErMsg.IsShowMsg = true;
                        return false;
                    }
                    FileNames[i] = retVal;

                }
                // Success only after all requested files were copied.
                return true;
            }
            catch (System.Exception ex)
            {
                ErMsg.Msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Cintert the file name to a unique name (it can avoid  file be Overrite by copy)\
        /// </summary>
        /// <param name="Name">Parent File Folder Name</param>
        /// <returns>A path represents of Parent File Folder Name</returns>
        private static string UniqueName(string Name,bool ContantBracket)
        {
            // Numbering starts at 1, so the first candidate is already suffixed.
            int i = 1;
            // "[n]" is replaced by the number. Example: "C:\D\a.doc" gives "C:\D\a(1).doc".
            string format = "([n])";
            // The folder is kept as written (Path.GetDirectoryName would turn its backslashes into the system's separator).
            string dir = Name.Substring(0, Name.Length - Path.GetFileName(Name).Length - 1);
            string ret = dir + "\\" + Path.GetFileNameWithoutExtension(Name) + format.Replace("[n]", i.ToString()) + Path.GetExtension(Name);
            // Steps the number until a free file name is found. Only files are checked, not
            // folders.
            while (File.Exists(ret))
            {
                i++;
                ret = dir + "\\" + Path.GetFileNameWithoutExtension(Name) + format.Replace("[n]", i.ToString()) + Path.GetExtension(Name);

            }


            return ret;

        }

        /// <summary>
        /// Returns FolderName unchanged when it does not exist. Otherwise it returns the first free
        /// sibling name. With _MutexFolderName, "C:\P\Proj" becomes "C:\P\Proj (&lt;version&gt;)",
        /// then "C:\P\Proj (&lt;version&gt;(1))". Without it, the localized "CopyOf" pattern is put
        /// in front of the name, with "(i)" in place of [n].
        /// </summary>
        private string UniqueFolderName(string FolderName)
        {
            // A folder name that is free is returned unchanged.
            string ret = FolderName;

            if (_MutexFolderName)
            {
                string format = " (" + OfficeVer.Version.ToString() + "[n])";
                int i = 0;
                while (Directory.Exists(ret))
                {
                    // The first candidate leaves the number out. Example: "C:\P\Proj" gives
                    // "C:\P\Proj (Office2007)", then "C:\P\Proj (Office2007(1))".
                    if (i == 0)
                    {
                        // Pass 0 fills [n] with nothing; later passes use "(1)", "(2)", and so on.
                        ret = PowerReuseUtilities.GetDirectoryName(FolderName) + "\\" + System.IO.Path.GetFileName(FolderName) + format.Replace("[n]", "");
                    }
                    else
                    {
                        ret = PowerReuseUtilities.GetDirectoryName(FolderName) + "\\" + System.IO.Path.GetFileName(FolderName) + format.Replace("[n]", "(" + i.ToString() + ")");
                    }
                    i++;

                }
            }
            else
            {

                // The localized copy pattern goes in front of the folder name, with its "[n]"
                // replaced as below.
                string format = GetLocalStr.RetrieveLocalizedString("CopyOf");

                int i = 0;
                while (Directory.Exists(ret))
                {
                    if (i == 0)
                    {
                        // The first candidate uses the pattern with an empty number. Later ones
                        // put "(1)", "(2)" and so on in place of [n].
                        ret = PowerReuseUtilities.GetDirectoryName(FolderName) + "\\" + format.Replace("[n]", "") + System.IO.Path.GetFileName(FolderName);
                    }
                    else
                    {
                        ret = PowerReuseUtilities.GetDirectoryName(FolderName) + "\\" + format.Replace("[n]", "(" + i.ToString() + ")") + System.IO.Path.GetFileName(FolderName);
                    }
                    i++;

                }
            }
            return ret;
        }

        /// <summary>
        /// Same scheme as the non-mutex folder case, applied to a file in its parent directory with
        /// the localized "CopyOf" prefix. The leading backslash in format joins parent and file
        /// name.
        /// </summary>
        private static string UniqueCopyFileName(string FileName)
        {
            string ret = FileName;
            string format = "\\" + GetLocalStr.RetrieveLocalizedString("CopyOf");
            int i = 0;
            // A file name that is free is returned unchanged.
            while (File.Exists(ret))
            {

                if (i == 0)
                {
                    // Directory.GetParent is joined as text, through the string form of its path.
                    ret = Directory.GetParent(FileName) + format.Replace("[n]", "") + Path.GetFileName(FileName);
                }
                else
                {
                    ret = Directory.GetParent(FileName) + format.Replace("[n]", "(" + i.ToString() + ")") + Path.GetFileName(FileName);
                }
                i++;
            }
            return ret;
        }

        /// <summary>
        /// To get the path of project by id
        /// </summary>
        /// <param name="StrProjectID">Project id</param>
        /// <returns>return the project path</returns>
        private string GetProjectPathByID(string StrProjectID)
        {
            // Returns an empty string when the ID is null, empty or not listed. Callers check for
            // "" as well as null.
            string result = "";
            if (StrProjectID != null && StrProjectID.Equals("") == false)    
            {
                // A fresh manager, so the lookup reflects the current list file.
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                List<DataStruct.ProjectInfo> tmpLst = PMClass.GetProjectList();
                if (tmpLst != null && tmpLst.Count > 0)
                {
                    foreach (DataStruct.ProjectInfo tmpPrjInfo in tmpLst)
                    {
                        // IDs are compared with exact, case-sensitive Equals.
                        if (tmpPrjInfo.ProjectID.Equals(StrProjectID))
                        {
                            result = tmpPrjInfo.ProjectPath;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// To get the use file path of project by id
        /// </summary>
        /// <param name="StrProjectID"></param>
        /// <returns></returns>
        private string GetProjectXmlByID(string StrProjectID)
        {
            // The use file is "<ProjectPath>\<last folder name>.use". Example: "C:\P\Proj" gives
            // "C:\P\Proj\Proj.use". An unknown ID returns "".
            string result = "";
            string useFilePath = "";
            if (StrProjectID != null && StrProjectID.Equals("") == false)
            {
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                List<DataStruct.ProjectInfo> tmpLst = PMClass.GetProjectList();
                if (tmpLst != null && tmpLst.Count > 0)
                {
                    foreach (DataStruct.ProjectInfo tmpPrjInfo in tmpLst)
                    {
                        if (tmpPrjInfo.ProjectID.Equals(StrProjectID))
                        {
                            result = tmpPrjInfo.ProjectPath;
                            string tmpUseFile = System.IO.Path.GetFileName(result) + ".use";
                            useFilePath = result + "\\" + tmpUseFile;
                            break;
                        }
                    }
                }
            }
            return useFilePath;
        }

        /// <summary>
        /// Returns the absolute path of the document with the given code, made of the project
        /// folder and the stored relative name, or "" when the code is not found.
        /// </summary>
        private string GetFileName(string StrProjectID, string DocumentCode)
        {
            string result = "";
            // The reconciled list, so a reference whose file is missing is not returned.
            List<DataStruct.DocumentRefInfo> lsDocRef = GetDocRefInfoList(StrProjectID);
            string strDocDir = GetProjectPathByID(StrProjectID);

            if (lsDocRef != null && lsDocRef.Count > 0)
            {
                foreach (DataStruct.DocumentRefInfo tmpDoc in lsDocRef)
                {
                    if (PowerReuseUtilities.CompareStr(tmpDoc.DocumentCode, DocumentCode))
                    {
                        result = strDocDir + tmpDoc.FileName ;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the stored relative FileName for the code, or "" when the list is null, empty or
        /// has no match.
        /// </summary>
        private string GetFileName(List<DataStruct.DocumentRefInfo> LSDocRefInfo, string DocumentCode)
        {
            string result = "";
            if (LSDocRefInfo != null && LSDocRefInfo.Count > 0)
            {
                foreach (DataStruct.DocumentRefInfo tmpDoc in LSDocRefInfo)
                {
                    if (PowerReuseUtilities.CompareStr(tmpDoc.DocumentCode, DocumentCode))
                    {
                        result = tmpDoc.FileName;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// To get the project id by the use file
        /// </summary>
        /// <param name="UseFile">Project use file</param>
        /// <returns>return the project id</returns>
        private string GetProjectIDByUse(string UseFile)
        {
            // Returns "" when no project matches, which callers pass on as an ID.
            string result = "";
            PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
            List<DataStruct.ProjectInfo> tmpLst = PMClass.GetProjectList();
            if (tmpLst != null && tmpLst.Count > 0)
            {
                foreach (DataStruct.ProjectInfo tmpPrjInfo in tmpLst)
                {
                    // A project is identified by both its name and its folder matching the use
                    // file.
                    if (PowerReuseUtilities.CompareStr(tmpPrjInfo.ProjectName, Path.GetFileNameWithoutExtension(UseFile))
                        && PowerReuseUtilities.CompareStr(tmpPrjInfo.ProjectPath, Path.GetDirectoryName(UseFile)))
                    {
                        result = tmpPrjInfo.ProjectID;
                        break;
                    }
                }
            }
            return result;

        }



        /// <summary>
        /// To get project Path and usefile of project by id
        /// </summary>
        /// <param name="StrProjectID">Project id</param>
        /// <returns>return a project info</returns>
        private DataStruct.ProjectInfo GetProjectInfoByID(string StrProjectID)
        {
            // Returns null when the ID is empty or not listed.
            DataStruct.ProjectInfo result = null;
            if (StrProjectID.Equals("") == false)
            {
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                List<DataStruct.ProjectInfo> tmpLst = PMClass.GetProjectList();
                if (tmpLst != null && tmpLst.Count > 0)
                {
                    foreach (DataStruct.ProjectInfo tmpPrjInfo in tmpLst)
                    {
                        // The list entry itself is returned, not a copy made here.
                        if (tmpPrjInfo.ProjectID.Equals(StrProjectID))
                        {
                            result = tmpPrjInfo;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        private DataStruct.DocumentRefInfo GetDocumentRefInfo(List<DataStruct.DocumentRefInfo> LSDocRefInfo, string DocumentCode)
        {
            // An unknown code returns an empty reference and not null.
            DataStruct.DocumentRefInfo ret = new DocumentRefInfo();
            if (LSDocRefInfo != null && LSDocRefInfo.Count > 0)
            {
                foreach (DataStruct.DocumentRefInfo tmpDoc in LSDocRefInfo)
                {
                    if (PowerReuseUtilities.CompareStr(tmpDoc.DocumentCode, DocumentCode))
                    {
                        // The first reference with a matching code is returned.
                        ret = tmpDoc;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// To get DocRef Info (lts) by project id 
        /// </summary>
        /// <param name="ProjcetID"></param>
        /// <returns></returns>
        private List<DataStruct.DocumentRefInfo> GetDocRefInfoList(string ProjcetID)
        {
            // Treats the argument as a project ID, with the disk reconciliation and sorting of the
            // full overload.
            return GetDocRefInfoList(ProjcetID, false);
        }
    /// <summary>
    /// Loads a project's document references and reconciles them with the disk. Any entry whose
    /// file timestamp differs from the stored LastModifyTime has its stored time rewritten. Entries
    /// whose file is missing are reported once and deleted from the use file. The rest come back
    /// sorted by Order. The param is a use-file path when isUseFile is true, otherwise a project
    /// ID.
    /// </summary>
    private List<DataStruct.DocumentRefInfo> GetDocRefInfoList(string param, bool isUseFile)
        {
            List<DataStruct.DocumentRefInfo> result = new List<DocumentRefInfo>();
            List<DataStruct.DocumentRefInfo> lsUpdateToDic = new List<DocumentRefInfo>();
            List<UpdateDocumentRefInfo> lsUpdateTemDoc = new List<UpdateDocumentRefInfo>();
            // In use-file mode the folder is the use file's directory. In ID mode it comes from
            // the list, and an unknown ID gives "", which skips all work.
            string strDocDir = isUseFile? PowerReuseUtilities.GetDirectoryName(param):GetProjectPathByID(param);
            string useFile = isUseFile ? param : GetProjectXmlByID(param);
            if (strDocDir != null && !strDocDir.Equals(""))
            {
                // Kept in the ProjectXML field, so callers can write back through the same
                // instance after this returns.
                ProjectXML = new ProjectClass(useFile);
                 result = ProjectXML.GetProjectDocumentRefList();
                 if (result != null && result.Count > 0)
                 {
                     DataStruct.DocumentRefInfo tmpRemove;
                     StringBuilder strBulder = new StringBuilder();
                     List<int> LsOrder = new List<int>();
                     foreach (DataStruct.DocumentRefInfo tmpRef in result)
                     {
                         DataStruct.DocumentRefInfo FileDocumentRefToVerify = tmpRef;
                         // The stored name is relative, so it is appended straight to the project
                         // folder.
                         string FilePath = strDocDir + FileDocumentRefToVerify.FileName;
                         FileInformation = new FileInfo(FilePath);
                         // The stored time and the file time are compared as "yyyy-MM-dd HH:mm:ss"
                         // text, so a change within the same second is not seen as a modification.
                         if (File.Exists(FilePath) && ((FileDocumentRefToVerify.LastModifyTime).Equals(FileInformation.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss")))== false)
                         {
                             // The read-only flag is cleared before the reference is updated, so
                             // later saves over this file are not refused.
                             if (FileInformation.IsReadOnly)
                             {
                                 FileInformation.IsReadOnly = false;
                             }
                             UpdateDocumentRefInfo tempUpdateDocRef = new UpdateDocumentRefInfo();
                             tempUpdateDocRef.Content = FileDocumentRefToVerify.Content;
                             tempUpdateDocRef.CreatedTime = FileDocumentRefToVerify.CreatedTime;
                             tempUpdateDocRef.Document = FileDocumentRefToVerify.Document;
                             tempUpdateDocRef.DocumentCode = FileDocumentRefToVerify.DocumentCode;
                             tempUpdateDocRef.DocumentName = FileDocumentRefToVerify.DocumentName;
                             tempUpdateDocRef.FileName = FileDocumentRefToVerify.FileName;
                             tempUpdateDocRef.Embed = FileDocumentRefToVerify.Embed;
                             tempUpdateDocRef.LastModifyTime = FileInformation.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
                             // The in-memory entry gets the same new time as the update record, so
                             // the returned list matches what is written back.
                             FileDocumentRefToVerify.LastModifyTime = FileInformation.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
                             tempUpdateDocRef.Office = FileDocumentRefToVerify.Office;
                             tempUpdateDocRef.Order = FileDocumentRefToVerify.Order;
                             tempUpdateDocRef.OrgOffice = FileDocumentRefToVerify.Office;
                             tempUpdateDocRef.OrgOrder = FileDocumentRefToVerify.Order;
                             tempUpdateDocRef.OrgDocument = FileDocumentRefToVerify.Document;
                             tempUpdateDocRef.OrgDocumentCode = FileDocumentRefToVerify.DocumentCode;
                             tempUpdateDocRef.OrgDocumentName = FileDocumentRefToVerify.DocumentName;
                             lsUpdateTemDoc.Add(tempUpdateDocRef);
                         }
                         // A missing file is queued for removal and left out of LsOrder, so
                         // SortDocByOrder never picks it again.
                         if (System.IO.File.Exists(FilePath) == false)
                         {
                             tmpRemove = FileDocumentRefToVerify;
                             lsUpdateToDic.Add(tmpRemove);
                             strBulder.Append("\r\n");
                             strBulder.Append(strDocDir);
                             strBulder.Append(FileDocumentRefToVerify.FileName);
                         }
                         else
                         {
                             int tmpAdd = FileDocumentRefToVerify.Order;
                             LsOrder.Add(tmpAdd);
                            
                         }
                     }
                     if(lsUpdateTemDoc != null && lsUpdateTemDoc.Count >0)
                     {
                         // The timestamp updates are written before any missing entries are
                         // deleted.
                         ProjectXML.UpdateDocumentRefs(ref lsUpdateTemDoc);
                     }
                    
                     if (lsUpdateToDic != null && lsUpdateToDic.Count > 0)
                     {
                         // One missing file and several missing files use different message texts;
                         // both put the full paths in place of {[n]}.
                         if (lsUpdateToDic.Count == 1)
                         {
                             // The collected list begins with a line break before each full path,
                             // so each path shows on its own line.
                             PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.HasRemoveFileStartMsg.Replace("{[n]}", strBulder.ToString()), DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                         }
                         else
                         {
                             PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.HaveRemoveFilesStartMsg.Replace("{[n]}", strBulder.ToString()), DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                         }
                         // The missing entries are deleted from the use file as well as from the
                         // returned list.
                         ProjectXML.DeleteDocumentRefs(lsUpdateToDic);
                         foreach (DataStruct.DocumentRefInfo tmpStr in lsUpdateToDic)
                         {
                             DataStruct.DocumentRefInfo tmp = tmpStr;
                             // Removed by the same object taken from result, so the matching entry
                             // goes.
                             result.Remove(tmp);
                         }
                     }
                     // Ordering is rebuilt from the sorted Order numbers. Example: stored orders
                     // 5, 2, 9 come back as the entries with 2, 5, 9.
                     LsOrder.Sort();
                     List<DataStruct.DocumentRefInfo> lsSortResult = SortDocByOrder(result, LsOrder);
                     result = lsSortResult;
                 }
            } 
            return result;
        }

        /// <summary>
        /// Sort the DocumentRefInfo as the order asending
        /// </summary>
        /// <param name="LSProjectDocumentRefInfo"></param>
        /// <param name="LSOrder"></param>
        /// <returns></returns>
        private static List<DataStruct.DocumentRefInfo> SortDocByOrder(List<DataStruct.DocumentRefInfo> LSProjectDocumentRefInfo, List<int> LSOrder)
        {
            // For each number in LSOrder, the first entry with that Order is added. Example:
            // entries with 5, 2, 9 and LSOrder 2, 5, 9 give the entries with 2, then 5, then 9.
            List<DataStruct.DocumentRefInfo> ret = new List<DataStruct.DocumentRefInfo>();
            foreach (int tmpInt in LSOrder)
            {
                foreach (DataStruct.DocumentRefInfo tmpDocRef in LSProjectDocumentRefInfo)
                {
                    if (tmpDocRef.Order == tmpInt)
                    {
                        ret.Add(tmpDocRef);
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// To get DocRef Info (lts) by project id 
        /// </summary>
        /// <param name="ProjcetID">project ID</param>
        /// <returns></returns>
        private List<DataStruct.DocumentRefInfo> GetDocAbsPath(string ProjcetID)
        {
            List<DataStruct.DocumentRefInfo> tmpLstDocRef = new List<DocumentRefInfo>();

            List<DataStruct.DocumentRefInfo> LstDocRef = new List<DocumentRefInfo>();

            string id = ProjcetID;
            // Both paths come from the list by ID. An unknown ID gives "" and an empty result.
            string strDocDir = GetProjectPathByID(id);
            string useFile = GetProjectXmlByID(id);
            if (strDocDir != null && !strDocDir.Equals(""))
            {
                ProjectXML = new ProjectClass(useFile);
                tmpLstDocRef = ProjectXML.GetProjectDocumentRefList();
                if (tmpLstDocRef != null && tmpLstDocRef.Count > 0)
                {
                    DataStruct.DocumentRefInfo tmpDocRef;
                    foreach (DataStruct.DocumentRefInfo tmpRef in tmpLstDocRef)
                    {
                        tmpDocRef = tmpRef;
                        // The project folder is put in front of the stored relative name. Example:
                        // "C:\P\Proj" and "\Docs\a.doc" give "C:\P\Proj\Docs\a.doc".
                        tmpDocRef.FileName = strDocDir + tmpRef.FileName;
                        LstDocRef.Add(tmpDocRef);
                    }
                }
            }
            return LstDocRef;
        }


        /// <summary>
        /// To Get all the Document in the project folder by projectID, to return the file is full path
        /// </summary>
        /// <param name="StrProjectID"></param>
        /// <param name="LSWordFiles"></param>
        /// <param name="LSExcelFiles"></param>
        /// <param name="LSPowerPointFiles"></param>
        /// <returns></returns>
        private bool GetDocArrayByProjectID(string StrProjectID, out List<string> LSWordFiles, out List<string> LSExcelFiles, out List<string> LSPowerPointFiles)
        {
            bool result = false;
            // The reconciled reference list, which may already have removed entries whose files
            // are missing.
            List<DataStruct.DocumentRefInfo> tmpLstDocRef = GetDocRefInfoList(StrProjectID);
            string strDocDir = GetProjectPathByID(StrProjectID);
            List<string> tmpWord = new List<string>();
            List<string> tmpExcel = new List<string>();
            List<string> tmpPowerPoint = new List<string>();
            // A missing project folder returns false with empty lists. Documents of any other type
            // are ignored.
            if (Directory.Exists(strDocDir) == false)
            {
                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.HaveRemoveProjectMsg.Replace("{[n]}", strDocDir);
                ErMsg.IsShowMsg = false;
                result = false;
            }
            else
                if (tmpLstDocRef != null && tmpLstDocRef.Count > 0)
                {
                    foreach (DataStruct.DocumentRefInfo tmpDocRef in tmpLstDocRef)
                    {
                        // The document type is read from the stored Document text, through
                        // StrToDocType.
                        switch (StrToDocType(tmpDocRef.Document))
                        {
                            case DocType.Word:
                                tmpWord.Add(strDocDir + tmpDocRef.FileName);
                                break;
                            case DocType.Excel:
                                tmpExcel.Add(strDocDir + tmpDocRef.FileName);
                                break;
                            case DocType.PowerPoint:
                                tmpPowerPoint.Add(strDocDir + tmpDocRef.FileName);
                                break;
                        }
                    }
                    result = true;
                }
                else
                    if (tmpLstDocRef == null)
                    {
                        result = true;
                    }

            LSWordFiles = tmpWord;
            LSExcelFiles = tmpExcel;
            LSPowerPointFiles = tmpPowerPoint;
            return result;
        }

        /// <summary>
        /// Convert the stringtype to enum type
        /// </summary>
        /// <param name="StrType"></param>
        /// <returns></returns>
        private DataStruct.DocType StrToDocType(string StrType)
        {
            // Any text other than "Word", "Excel" or "PowerPoint" gives the enum's zero value.
            DataStruct.DocType retVal = 0;
            switch (StrType)
            {
                case "Word":
                    retVal = DataStruct.DocType.Word;
                    break;
                case "Excel":
                    retVal = DataStruct.DocType.Excel;
                    break;
                case "PowerPoint":
                    retVal = DataStruct.DocType.PowerPoint;
                    break;
                default:
                    retVal = 0;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// file paste to Project by dataview button
        /// </summary>
        /// <param name="LSFiles"></param>
        /// <param name="ProjectID"></param>
        private bool ImportFiles(string ProjectID, List<string> LSFiles, ref List<DataStruct.DocumentRefInfo> LSImportDocRefInfo)
        {
            // Resets the prompt state for each import. AcsType and SkipNum are read back by
            // callers through lsReturn after this returns.
            this.AcsType = 0;
            bool result = false;
            this.SkipNum = 0;

            // An empty or null file list returns false, with AcsType and SkipNum already reset.
            if (LSFiles != null && LSFiles.Count > 0)
            {
                // Stays null unless a branch below runs, so the conversion offer at the end is
                // skipped then.
                List<string> lsVersionNotMatchingFile = null;
                // The project folder. Destination paths are built from it and the document folder.
                string ProPath = GetProjectPathByID(ProjectID);
                // Full destination paths of files to register. Overwritten files are not added,
                // because their reference already exists.
                List<string> LSCopyResult = new List<string>();
                // The project is built from the folder path first and then explicitly loaded from
                // the use file. LoadProjectXmlDoc decides whether any import happens at all.
                ProjectXML = new ProjectClass(ProPath );
                string _UseFileName = GetProjectXmlByID(ProjectID);
                if (ProjectXML.LoadProjectXmlDoc(_UseFileName))
                {


                    // The current references, reconciled with the disk. Their presence chooses
                    // between the prompting branch and the plain-copy branch below.
                    List<DataStruct.DocumentRefInfo> lsImportFile = GetDocRefInfoList(ProjectID);
                    if(lsImportFile != null && lsImportFile.Count >0)
                    {
                        List<DataStruct.DocumentRefInfo> retImportFile = new List<DocumentRefInfo>();
                        
                        lsVersionNotMatchingFile = new List<string>();
                        foreach (string tmpFile in LSFiles)
                        {
                            string sourceFile = tmpFile;                       
                            // IsProSupportFileVer accepts a file when its Office generation suits
                            // the project. On a mismatch it may record in ErMsg.ErrorType whether
                            // the file is older or newer.
                            if (IsProSupportFileVer(ProjectID, sourceFile))
                            {
                                string destFile = ProPath + ProjectDocumentFolder + "\\" + Path.GetFileName(sourceFile);
                                // The source already sits at its target path but is not yet
                                // referenced, so it is only registered and not copied.
                                if (File.Exists(destFile) && destFile.Replace('/', '\\') == sourceFile.Replace('/', '\\') && IsFileExitsInProject(ProPath,lsImportFile,sourceFile) == false )
                                {
                                    LSCopyResult.Add(destFile);
                                     
                                }
                                else if (File.Exists(destFile) && IsFileExitsInProject(ProPath, lsImportFile, sourceFile) == false)
                                {
                                    // The suggested rename is the first free "(n)" variant of the
                                    // target name.
                                    string uniqueFile = UniqueName(destFile,true) ;
                                    if(_copyFlag)
                                    {
                                        AcsForm = new ActionForm(DataStruct.Strings.MsgBoxStr.FileNameExistsMsg.Replace("{[n]}", Path.GetFileName(destFile)), DataStruct.Strings.MsgBoxStr.CopyFileTitleMsg,false);                                   
                                    }
                                    else
                                    {
                                        AcsForm = new ActionForm(DataStruct.Strings.MsgBoxStr.FileNameExistsMsg.Replace("{[n]}", Path.GetFileName(destFile)), DataStruct.Strings.MsgBoxStr.ImportFileTitleMsg, false);
                                    }
                                    // Seeds the dialog with the suggestion, the previous choice
                                    // and the apply-to-all state.
                                    AcsForm.Action(uniqueFile, this.AcsType, IsApplyAll);
                                    DataStruct.WinAPI.SetForegroundWindow(ServiceClass.ParentHwd); 
                                    // The dialog is always shown in this branch. The dialog state
                                    // is passed to it, but the prompt is not skipped here.
                                    if(AcsForm.ShowDialog() == DialogResult.OK)
                                    {
                                        // Closing the dialog with no choice counts as Skip.
                                        if (AcsForm.DefaultAction == ActionType.NonAction)
                                        {
                                            AcsType = ActionType.Skip;
                                        }
                                        else
                                            AcsType = AcsForm.DefaultAction;
                                        IsApplyAll = AcsForm.ApplyToAll;
                                        uniqueFile = AcsForm.ItemName;
                                    }
                                    else
                                    {
                                        AcsType = ActionType.Skip;
                                    }
                                    // The choice decides between skip, copy over the existing
                                    // name, or copy under a new name.
                                    switch (AcsType)
                                    {
                                        case ActionType.Skip:
                                            // A skip counts as success for this file and is
                                            // reported through SkipNum.
                                            this.SkipNum++;
                                            result = true;
                                            if (AcsType == ActionType.NonAction)
                                            {
                                                AcsType = ActionType.Skip;
                                            }
                                            break;
                                        case ActionType.Overwrite:
                                        case ActionType.Copy:
                                            try
                                            {
                                                if (AcsType == ActionType.NonAction || AcsType == ActionType.Skip)
                                                {
                                                    AcsType = ActionType.Copy;
                                                }
                                                CertificationDirectory(destFile);
                                                // Overwriting keeps the existing file name, so it is
                                                // not added to LSCopyResult and only its
                                                // modification time is refreshed in the project.
                                                System.IO.File.Copy(sourceFile, destFile, true);
                                                FileInformation = new FileInfo(destFile);
                                                if (FileInformation.IsReadOnly)
                                                {
                                                    FileInformation.IsReadOnly = false;
                                                }
                                                // The file name serves as the document code,
                                                // matching how ArrayFilesToLSDocumentInfo builds
                                                // codes, so the existing reference gets a new time.
                                                UpdateProjectLMT(ProjectID,Path.GetFileName(sourceFile));
                                                result = true;
                                            }
                                            catch
                                            {
                                                // A failed overwrite keeps the import going with
                                                // result false and a message flagged for display.
                                                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.FileCanNotOver;
                                                ErMsg.IsShowMsg = true;
                                                result = false;
                                            }
                                            break;
                                        case ActionType.Rename:
                                            {
                                                try
                                                {
                                                    if (AcsType != ActionType.Rename)
                                                    {
                                                        AcsType = ActionType.Rename;
                                                    }
                                                    CertificationDirectory(uniqueFile);
                                                    // The renamed path is added before copying. If the
                                                    // copy throws, the whole import returns false at
                                                    // once.
                                                    LSCopyResult.Add(uniqueFile);
                                                    System.IO.File.Copy(sourceFile, uniqueFile, true);
                                                    FileInformation = new FileInfo(uniqueFile);
                                                    if (FileInformation.IsReadOnly)
                                                    {
                                                        FileInformation.IsReadOnly = false;
                                                    }
                                                }
                                                catch
                                                {
                                                    return false;
                                                }
                                            } break;
                                    }
                                }
                                else if (File.Exists(destFile) && IsFileExitsInProject(ProPath, lsImportFile, sourceFile) == true)
                                {
                                    // The source is already a referenced file of this project, so
                                    // it is refused with a message and the loop continues.
                                    ErMsg.Msg = DataStruct.Strings.MsgBoxStr.FileExistsProMsg;
                                    ErMsg.IsShowMsg = true;
                                    result = false;
                                    
                                }
                                else
                                {
                                    try
                                    {
                                        // No file exists at the target, so the source is copied
                                        // without a prompt.
                                        CertificationDirectory(destFile);
                                        System.IO.File.Copy(sourceFile, destFile, true);

                                        FileInformation = new FileInfo(destFile);
                                        if (FileInformation.IsReadOnly)
                                        {
                                            FileInformation.IsReadOnly = false;
                                        }
                                    }
                                    catch (Exception _ex)
                                    {
                                        ErMsg.Msg = _ex.Message;
                                        ErMsg.IsShowMsg = true;
                                        result = false;
                                        // A failed plain copy stops the whole import at once.
                                        // References for files copied earlier are not added.
                                        return false;
                                    }
                                    LSCopyResult.Add(destFile);
                                }
                            }
                            else
                            {
                                // Only files of an older Office generation than the project are
                                // offered for conversion. Newer ones are just refused.
                                if(ErMsg.ErrorType==ErrorType.FileIsLittleThanPro)
                                lsVersionNotMatchingFile.Add(sourceFile);
                                // The message text asks for a matching Office version. The file is
                                // only queued for conversion when it is older.
                                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.InstallOfficeVersion;
                                ErMsg.IsShowMsg = true;
                                
                                result = false;    
                            }
                        }
                        if (LSCopyResult != null && LSCopyResult.Count > 0)
                        {
                            // New references are numbered after the current highest order, so they
                            // sort to the end.
                            ArrayFilesToLSDocumentInfo(GetMaxOrderID(ProjectID), ProPath, LSCopyResult.ToArray(), ref retImportFile);
                            LSImportDocRefInfo = retImportFile;
                        }
                        // When nothing was copied, the caller's list is passed to AddDocumentRefs
                        // as it came in.
                        if (ProjectXML.AddDocumentRefs(ref LSImportDocRefInfo))
                            result = true;
                    }
                    else
                    {
                        lsVersionNotMatchingFile = new List<string>();
                        foreach (string tmpFile in LSFiles)
                        {
                            string sourceFile = tmpFile;
                            
                            if (IsProSupportFileVer(ProjectID, sourceFile))
                            {
                                // The destination is built the same way as in the other branch.
                                string destFile = ProPath + ProjectDocumentFolder + "\\" + Path.GetFileName(sourceFile);
                                
                                CertificationDirectory(destFile);
                                // Copied with overwrite set, and without any prompt.
                                System.IO.File.Copy(sourceFile, destFile, true);
                                FileInformation = new FileInfo(destFile);
                                if (FileInformation.IsReadOnly)
                                {
                                    FileInformation.IsReadOnly = false;
                                }
                                LSCopyResult.Add(destFile);
                            }
                            else
                            {
                                if (ErMsg.ErrorType == ErrorType.FileIsLittleThanPro)
                                    lsVersionNotMatchingFile.Add(sourceFile);
                                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.InstallOfficeVersion;
                                ErMsg.IsShowMsg = true;
                                result = false;
                            }
                        }

                        // Branch for a project with no documents yet: numbering starts at 1 and
                        // every supported file is copied without a name-collision prompt.
                        this.ArrayFilesToLSDocumentInfo(1, ProPath, LSCopyResult.ToArray(), ref lsImportFile);

                        // On success the caller receives the new references through
                        // LSImportDocRefInfo.
                        if (ProjectXML.AddDocumentRefs(ref lsImportFile))
                        {
                            LSImportDocRefInfo = lsImportFile;
                            result = true;
                        }
                      
                    }

                }

                // Older-format files rejected above are offered for conversion in one prompt that
                // lists them all.
                if (lsVersionNotMatchingFile != null && lsVersionNotMatchingFile.Count > 0)
                {
                    string strBuilder = "";
                    List<string> LSOriginalFile = new List<string>();
                    List<string> LSTargetFile = new List<string>();
                    foreach (string _s in lsVersionNotMatchingFile)
                    {
                        string sourceFile = _s;
                        // Each file is staged in the temp folder, and the converted target is the
                        // same name with "x" appended. Example: "a.doc" becomes "a.docx". A stale
                        // target is deleted first.
                        string tempFileName = Path.GetTempPath() + Path.GetFileName(sourceFile);
                        // The originals are never converted in place. Only the temp copies are.
                        File.Copy(sourceFile, tempFileName, true);
                        LSOriginalFile.Add(tempFileName);
                        string strTemp = tempFileName + "x";
                        LSTargetFile.Add(strTemp);
                        if (File.Exists(strTemp))
                        {
                            try
                            {
                                File.Delete(strTemp);
                            }
                            catch
                            {
 
                            }
                        }
                        strBuilder += _s + "\r\n";
                    }
                    DataStruct.WinAPI.SetForegroundWindow(ServiceClass.ParentHwd); 
                    // One Yes converts all listed files. No leaves them out of the import.
                    if (DialogResult.Yes == PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.AskForConvertMsg1.Replace("{[n]}", strBuilder), DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        PRCOM = new OfficeContainer.OfficeContainer();
                        PRCOM.OfficeVersion = OfficeVer.Version;
                        string[] OriginalFile = new string[0];
                        string[] TargetFile = new string[0];
                        if (LSOriginalFile != null && LSTargetFile != null && LSOriginalFile.Count > 0)
                        {
                            OriginalFile = LSOriginalFile.ToArray();
                            TargetFile = LSTargetFile.ToArray();
                        }
                        // Each temp original is converted to its paired target through Office.
                        if (!PRCOM.TransferVersionData(OriginalFile, TargetFile))
                        {
                            ErMsg.Msg = DataStruct.Strings.MsgBoxStr.FailUpgradeProjectFiles;
                            ErMsg.IsShowMsg = true;
                            result = false;
                            PRCOM.Dispose();
                        }
                        else
                        {
                           
                            PRCOM.Dispose();
                            // Lets pending window messages run before the nested import shows its
                            // own dialogs.
                            Application.DoEvents();
                            // The converted files are imported through a nested call, which resets
                            // AcsType and SkipNum. They are deleted from temp afterwards, even if
                            // that import fails.
                            ImportFiles(ProjectID, LSTargetFile, ref LSImportDocRefInfo);
                            if (LSTargetFile != null && LSTargetFile.Count > 0)
                            {
                                foreach (string _s in LSTargetFile)
                                {
                                    string sourceFile = _s;
                                    try
                                    {
                                        File.Delete(sourceFile);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            
                        }
                        

                    }

                }
            }
            return result;
        }
        /// <summary>
        /// Set only while CopyOrCutPasteFile runs, so ImportFiles titles its conflict dialog as a
        /// copy and not an import.
        /// </summary>
        private bool _copyFlag = false;

        /// <summary>
        /// Delete file just projcet folder, and project file record
        /// </summary>
        /// <param name="StrPath">project parant file path</param>
        /// <param name="LSImportTmpFiles">files for Delete: in parant file path after combain</param>
        /// <returns></returns>
        private bool DeleteFiles(string StrPath, List<string> LSImportTmpFiles)
        {
            // The outer catch covers only unexpected failures. Individual delete errors are queued
            // and do not change the result.
            bool result = false;
            try
            {
                if (LSImportTmpFiles != null && LSImportTmpFiles.Count > 0)
                {
                    foreach (string tmpFile in LSImportTmpFiles)
                    {
                        // An entry that is an existing path is deleted as given. Otherwise it is
                        // taken as relative to StrPath.
                        if (File.Exists(tmpFile))
                        {
                            try
                            {
                                File.Delete(tmpFile);
                            }
                            catch
                            {
                                // Locked files are queued in LSSaveAsName and retried by
                                // PR_CloseProject.
                                LSSaveAsName.Add(tmpFile);
                            }
                        }
                        else
                        {
                            try
                            {
                                File.Delete(StrPath + tmpFile);
                            }
                            catch
                            {
                                LSSaveAsName.Add(StrPath + tmpFile);
                            }
                        }
                    }
                }
                // True unless something outside the per-file handlers throws.
                result = true;
            }
            catch (System.Exception _e)
            {
                ErMsg.Msg = _e.Message;
                ErMsg.IsShowMsg = true;
            }
            return result;
        }

        /// <summary>
        /// Delete Folder Recurision
        /// </summary>
        /// <param name="ProjectPath"></param>
        /// <returns></returns>
        private bool DeleteFolder(string ProjectPath)
        {
            // Returns true on every path. A failed recursive delete only records the exception
            // text in ErMsg.
            if (System.IO.Directory.Exists(ProjectPath))
            {
                try
                {
                    System.IO.Directory.Delete(ProjectPath, true);
                }
                catch (System.Exception _e)
                {
                    ErMsg.Msg = _e.Message;
                    ErMsg.IsShowMsg = true;
                }
                return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Delete project by ProjectUseFile
        /// </summary>
        /// <param name="ProjectUseFile">The ProjectUseFile</param>
        /// <returns></returns>
        private bool DeleteProjectByUse(string ProjectUseFile)
        {
            bool result = false;
            // The ID is found by matching both name and folder. "" when the project is not listed.
            string id = GetProjectIDByUse(ProjectUseFile);
            string path = Path.GetDirectoryName(ProjectUseFile);
            
            PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
            // The folder is deleted before the list entry, and failure is ignored because
            // DeleteFolder reports true.
            if (path != null)
            {
                if (!DeleteFolder(path))
                {
                    return false;
                }
            }

            // The return value stays false on every path. InitTemplate, the caller shown here,
            // does not read it.
            if (PMClass.DeleteProject(id) != true)
            {
                ErMsg.Msg = PMClass.LastError;
                return false;
            }
            return result;

        }



        /// <summary>
        /// Rename two(source, purpose) project path and use file in the Xml file
        /// </summary>
        /// <param name="OrgProPath">Source Project Path</param>
        /// <param name="NewProPath">Result Project Path</param>
        /// <param name="OrgXml">Soure Xml</param>
        /// <returns></returns>
        private bool ReNameProAndXml(string OrgProPath, string NewProPath, string OrgXml)
        {
            if (NewProPath != null && System.IO.Directory.Exists(NewProPath))
            {
                // The target folder must not already exist. The folder is moved first, then the
                // use file inside is renamed to match the new folder name.
                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.ProFolderExistsMsg.Replace(DataStruct.Strings.MsgBoxStr.ProjectNameExists, NewProPath);
                ErMsg.IsShowMsg = false;
                return false;
            }
            else
                if (OrgProPath != null)
                {
                    if (System.IO.Directory.Exists(OrgProPath))
                    {
                        try
                        {
                            // Directory.Move renames the folder within its volume. Example:
                            // "C:\P\Old" becomes "C:\P\New".
                            System.IO.Directory.Move(OrgProPath, NewProPath);
                            OrgXml = NewProPath + "\\" + System.IO.Path.GetFileName(OrgXml);
                            string tmpUseFileName = System.IO.Path.GetFileName(NewProPath) + ".use";
                            // The use file keeps its old name inside the moved folder. Example:
                            // "C:\P\New\Old.use" is then renamed to "C:\P\New\New.use".
                            OrgXml = NewProPath + "\\" + System.IO.Path.GetFileName(OrgXml);
                            if (System.IO.File.Exists(OrgXml))
                            {
                                System.IO.File.Move(OrgXml, NewProPath + "\\" + tmpUseFileName);
                            }
                        }
                        catch (Exception _e)
                        {
                            ErMsg.Msg = _e.Message;
                            ErMsg.IsShowMsg = true;
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        ErMsg.Msg = "Hard code:命名的project不存在";
                        return false;
                    }
                }
                else
                {
                    ErMsg.Msg = this._ParameterWrong;
                    ErMsg.IsShowMsg = false;
                    return false;
                }
        }

        /// <summary>
        /// Check a file exists in a Project or not /Compair the two file is same or not in a project folder 
        /// </summary>
        /// <param name="StrProjectPath">The project parant path</param>
        /// <param name="LSProjectFiles">The file which will be compared</param>
        /// <param name="InputFile">The file compared fistly</param>
        /// <returns></returns>
        private bool IsFileExitsInProject(string StrProjectPath, List<DataStruct.DocumentRefInfo> LSProjectFiles, string InputFile)
        {
            bool IsExists = false;
            if (LSProjectFiles != null && LSProjectFiles.Count > 0)
            {
                foreach (DataStruct.DocumentRefInfo tmpFile in LSProjectFiles)
                {
                    // Both sides have forward slashes turned into backslashes, so mixed separators
                    // still match.
                    if (PowerReuseUtilities.CompareStr((StrProjectPath + tmpFile.FileName).Replace('/', '\\'), InputFile.Replace('/', '\\')))
                    {
                        IsExists = true;
                        break;
                    }
                }
            }
            return IsExists;
        }


        /// <summary>
        /// Change the file array to LSDocumenInfo
        /// </summary>
        /// <param name="StartIndex"></param>
        /// <param name="ProjectPath"></param>
        /// <param name="FileNames"></param>
        /// <param name="LSDocumentRefInfo"></param>
        private void ArrayFilesToLSDocumentInfo(int StartIndex, string ProjectPath, string[] FileNames, ref List<DataStruct.DocumentRefInfo> LSDocumentRefInfo)
        {
            // Builds one reference per path with consecutive Order values from StartIndex.
            // Example: StartIndex 4 with three files gives 4, 5 and 6. Each path must contain
            // ProjectDocumentFolder, because FileName is the tail from its last occurrence. When
            // FileNames is null or empty, LSDocumentRefInfo is left as it was.
            List<DataStruct.DocumentRefInfo> tmpLstInfo = new List<DocumentRefInfo>();
            if (FileNames != null && FileNames.Length > 0)
            {
                int tmpIndex = StartIndex;
                foreach (string tmpStr in FileNames)
                {
                    DataStruct.DocumentRefInfo tmpInfo = new DocumentRefInfo();
                    tmpInfo.Content = "NULL";
                    tmpInfo.CreatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The document type is worked out from the file path by PowerReuseUtilities.
                    tmpInfo.Document = PowerReuseUtilities.GetDocType(tmpStr).ToString();
                    // The code and the display name are both the bare file name. Other methods
                    // look documents up by this code, so it equals the file name.
                    tmpInfo.DocumentCode = System.IO.Path.GetFileName(tmpStr);
                    tmpInfo.DocumentName = System.IO.Path.GetFileName(tmpStr);
                    tmpInfo.Embed = false;
                    // The stored FileName is relative to the project folder, for example the tail
                    // starting at the document folder. Callers put the project path in front of it
                    // again.
                    string tmpRel = tmpStr.Replace('/', '\\');
                    tmpInfo.FileName = tmpRel.Substring(tmpRel.LastIndexOf(ProjectDocumentFolder), tmpRel.Length - tmpRel.LastIndexOf(ProjectDocumentFolder));
                    tmpInfo.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The Office value is derived from the file extension, not from the installed
                    // version.
                    tmpInfo.Office = OfficeServiceHelper.GetOfficeVersionByExtend(System.IO.Path.GetExtension(tmpStr)).ToString();
                    tmpInfo.Order = tmpIndex++;
                    tmpInfo.RefDynamicDataList = null;
                    tmpLstInfo.Add(tmpInfo);
                }
                // The caller's list is replaced, not appended to, when any file was given.
                LSDocumentRefInfo = tmpLstInfo;
            }
        }

        /// <summary>
        /// The common function for Copy and Cut file. The Cut function pasted to target project need delete the file in soure project
        /// </summary>
        /// <param name="Action">Input:PM_ProjectCommandParameter:ProjectID+ DocID For the resoucre project; For the target project "destproject"; Out:Return the Structure for target project import the file
        /// 
        /// </param>
        /// <param name="IsCopyPaste">True:copy paste action;False:cup paste action</param>
        /// <returns></returns>
        private bool CopyOrCutPasteFile(ref ActionStruct Action, bool IsCopyPaste)
        {
            bool result = false;
            // Set for the whole paste, so ImportFiles titles its conflict dialog as a copy.
            _copyFlag = true;
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam == null)
            {
                ErMsg.Msg = this._ParameterWrong;
                Action.Message = ErMsg;
                result = false;
            }
            else
            {
                string sourceID = "";
                string destproject = "";
                // ParameterData is an ArrayList: index 0 holds the source project and codes, index
                // 1 the destination project ID.
                PM_ProjectCommandParameter PM_PrjParam = lsParam[0] as PM_ProjectCommandParameter;
                if (PM_PrjParam != null)
                {
                    sourceID = PM_PrjParam.ProjcetID;
                    destproject = lsParam[1] as string;
                    List<string> TmpLst = new List<string>();
                    List<DataStruct.DocumentRefInfo> sourceDocInfo = GetDocRefInfoList(sourceID);
                    // Read only to reconcile the destination. ImportFiles reads the destination's
                    // references again itself.
                    List<DataStruct.DocumentRefInfo> DestDocInfo = GetDocRefInfoList(destproject);
                    DataStruct.DocumentRefInfo docinfo = new DocumentRefInfo();
                    string tmpPath = "";
                    string sourcePath = GetProjectPathByID(sourceID);
                    // One container serves all cross-project exports in this paste.
                    PRCOM = new OfficeContainer.OfficeContainer();
                    PRCOM.OfficeVersion = OfficeVer.Version;
                    foreach (string DocCode in PM_PrjParam.LSDocumentCode)
                    {
                        tmpPath = "";
                        // An unknown code gives an empty reference, whose file check below fails.
                        docinfo = GetDocumentRefInfo(sourceDocInfo, DocCode);
                        if (File.Exists(sourcePath + docinfo.FileName))
                        {
                            // For a paste into the same project, the staged copy gets a "CopyOf"
                            // name, so the import does not collide with the original.
                            if (PowerReuseUtilities.CompareStr(sourceID, destproject))
                            {
                                
                                //如果复制和剪切粘贴到同一工程,文件名后加副本
                                tmpPath = UniqueCopyFileName(sourcePath + docinfo.FileName);
                                // The copy-prefixed name is staged in temp, so ImportFiles copies
                                // it into the same project without clashing.
                                tmpPath = System.IO.Path.GetTempPath() + Path.GetFileName(tmpPath);
                                File.Copy(sourcePath + docinfo.FileName, tmpPath, true);
                                TmpLst.Add(tmpPath);
                            }
                            else
                            {
                                 // For another project, the staged file keeps its own name in
                                 // temp. A stale temp file of that name is removed first.
                                 tmpPath = System.IO.Path.GetTempPath() + Path.GetFileName(docinfo.FileName);
                                 if (File.Exists(tmpPath))
                                 {
                                     try
                                     {
                                         File.Delete(tmpPath);
                                     }
                                     catch
                                     {
                                         ErMsg.Msg = DataStruct.Strings.MsgBoxStr.OperationFailMsg;
                                     }
                                 }

                                 List<string> lsSource = new List<string>();
                                 List<string> lsDest = new List<string>();
                                 lsSource.Add(sourcePath + docinfo.FileName);
                                 lsDest.Add(tmpPath);
                                 // For another project, the document goes through the Office
                                 // container's export into temp and not a plain file copy. A
                                 // failed export just leaves the file out.
                                 if (PRCOM.ExportProject(lsSource.ToArray(), lsDest.ToArray()))
                                 {
                                     TmpLst.Add(tmpPath);
                                 }
                            }
                        }
                        else
                        {
                            // A missing source file records a message and the loop goes on with
                            // the next code.
                            ErMsg.Msg = DataStruct.Strings.MsgBoxStr.CanNotReadSourceFile;
                            ErMsg.IsShowMsg = true;
                            Action.Message = ErMsg;
                            result = false;
                        }

                    }
                    // The container is disposed before the import, which may create its own for
                    // conversions.
                    PRCOM.Dispose();
                    List<DataStruct.DocumentRefInfo> LSImportDocRefInfo = new List<DocumentRefInfo>();
                    if (ImportFiles(destproject, TmpLst, ref LSImportDocRefInfo))
                    {
                        ArrayList lsReturn = new ArrayList();
                        lsReturn.Add(this.AcsType);
                        lsReturn.Add(this.SkipNum);
                        // The staged files are full temp paths, so DeleteFiles deletes them
                        // directly. sourcePath is used only for names that are not found.
                        DeleteFiles(sourcePath, TmpLst);
                        result = true;
                        Action.Message = lsReturn;
                        Action.Result = LSImportDocRefInfo;
                        if (IsCopyPaste == false)
                        {
                            // A cut with skipped files keeps all source documents. This avoids
                            // losing a file that was never pasted.
                            if (this.SkipNum == 0)
                            {
                                // The cut's result is the outcome of removing the source
                                // references, not that of the import.
                                result = DeleteDocumentRefFromProject(sourceID, PM_PrjParam.LSDocumentCode, sourceDocInfo);
                            }
                        }
                    }
                    else
                    {
                        // The import error from ErMsg is passed back, and the staged temp files
                        // stay where they are.
                        Action.Message = ErMsg;
                    }
                }
                else
                {
                    ErMsg.Msg = this._ParameterWrong;
                    Action.Message = ErMsg;
                }
            }
            // Cleared on every path through the method, including the parameter errors.
            _copyFlag = false;
            return result;
        }

        /// <summary>
        /// Delete the DocRefInfo of project, for cut function
        /// </summary>
        /// <param name="SourceProjectID"></param>
        /// <param name="LSDocumentCode"></param>
        /// <param name="LSSoruceProject"></param>
        /// <returns></returns>
        private bool DeleteDocumentRefFromProject(string SourceProjectID, List<string> LSDocumentCode, List<DataStruct.DocumentRefInfo> LSSoruceProject)
        {
            bool result = false;
            List<DataStruct.DocumentRefInfo> lsDocRefDelet = new List<DocumentRefInfo>();
            if (LSSoruceProject != null && LSSoruceProject.Count > 0)
            {
                foreach (DataStruct.DocumentRefInfo tmpDocRef in LSSoruceProject)
                {
                    if (LSDocumentCode != null && LSDocumentCode.Count > 0)
                    {
                        foreach (string tmpStr in LSDocumentCode)
                        {
                            if (PowerReuseUtilities.CompareStr(tmpDocRef.DocumentCode, tmpStr))
                            {
                                try
                                {
                                    // The source file is deleted first. A failed delete is
                                    // ignored, so the reference goes while the file may stay.
                                    File.Delete(GetProjectPathByID(SourceProjectID) + tmpDocRef.FileName);
                                }
                                catch
                                {
 
                                }
                                lsDocRefDelet.Add(tmpDocRef);
                                break;
                            }
                        }
                    }
                }
            }
            // The source project's use file is opened fresh, and all matched references are
            // removed in one call.
            ProjectXML = new ProjectClass(GetProjectXmlByID(SourceProjectID));
            if (ProjectXML.DeleteDocumentRefs(lsDocRefDelet))
                result = true;
            return result;
        }

        /// <summary>
        /// To get Max orderid in project (To add a new file orderid = max order in the project + 1)
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        private int GetMaxOrderID(string ProjectID)
        {
            // The new order number is the highest existing Order plus one. Example: orders 1, 3, 7
            // give 8. With no documents, the base 1 plus one gives 2.
            int retOrder = 1;
            List<DataStruct.DocumentRefInfo> lsResult = GetDocRefInfoList(ProjectID);
            List<int> lsOrder = new List<int>();
            if (lsResult != null && lsResult.Count > 0)
            {
                foreach (DataStruct.DocumentRefInfo tmpDoc in lsResult)
                {
                    lsOrder.Add(tmpDoc.Order);
                }
                lsOrder.Sort();
                // After sorting, the last value is the highest.
                retOrder = lsOrder[lsOrder.Count - 1];
            }
            return retOrder = retOrder + 1;
        }

        /// <summary>
        /// For backup function, to add the configuration files, project folders and content Libery 
        /// </summary>
        /// <param name="LSConfigurationFiles"></param>
        /// <param name="LSProjectInfoDoc">Return the Object=ProjectInfo.ProjectID+ path[] </param>
        /// <param name="LSContentLiberyFiles"></param>
        private void GetAllProjectDoc(out List<string> LSConfigurationFiles, out List<ProjectInfoDocument> LSProjectInfoDoc, out List<string> LSContentLiberyFiles)
        {
            // Each project becomes one ProjectInfoDocument with its list fields and every file
            // under its folder.
            ProjectInfoDocument _ProjectDoc = null;
            // The backup lists both config files, every project folder's files and all files in
            // the content-library folder.
            if (PMClass == null)
            {
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
            }
            List<DataStruct.ProjectInfo> tmpLstProject = PMClass.GetProjectList();

            if (tmpLstProject != null && tmpLstProject.Count > 0)
            {
                List<ProjectInfoDocument> lsTmp = new List<ProjectInfoDocument>();
                foreach (DataStruct.ProjectInfo TmpPro in tmpLstProject)
                {
                    _ProjectDoc = new ProjectInfoDocument();
                    _ProjectDoc.ProjectID = TmpPro.ProjectID;
                    _ProjectDoc.CreatedTime = TmpPro.CreatedTime;
                    _ProjectDoc.LastModifyTime = TmpPro.LastModifyTime;
                    _ProjectDoc.ProjectName = TmpPro.ProjectName;
                    _ProjectDoc.ProjectPath = TmpPro.ProjectPath;
                    List<string> lsDocPath = OfficeServiceHelper.GetFolderAllFiles(TmpPro.ProjectPath) ;
                    _ProjectDoc.LSDocuments = lsDocPath;
                    // TotalCount is the number of files found on disk, not the number of
                    // references.
                    _ProjectDoc.TotalCount = lsDocPath.Count;
                    lsTmp.Add(_ProjectDoc);
                }
                LSProjectInfoDoc = lsTmp;
            }
            else
            {
                // With no projects listed, the project part of the backup is null, not an empty
                // list.
                LSProjectInfoDoc = null;
            }

            List<string> tmpConfigurationFiles = new List<string>();
            tmpConfigurationFiles.Add(PowerReuseUtilities.SystemConfigXMLPath);
            tmpConfigurationFiles.Add(PowerReuseUtilities.ProjectListXmlPath);

            LSConfigurationFiles = tmpConfigurationFiles;

            // The content library is backed up as every file in the folder of its XML file.
            string tmpContentLibiryFolder = System.IO.Path.GetDirectoryName(PowerReuseUtilities.ContentLiberyXmlPath);

            List<string> tmpContentLibiryFiles = OfficeServiceHelper.GetFolderAllFiles(tmpContentLibiryFolder);

            LSContentLiberyFiles = tmpContentLibiryFiles;

        }


        /// <summary>
        /// Get files in certain path for restore
        /// </summary>
        /// <param name="SrcPath">source path</param>
        /// <param name="LSConfigurationFiles">restore configuration files</param>
        /// <param name="LSProjectInfoDoc">restore project infomation files</param>
        /// <param name="LSContentLiberyFiles">restore contentlibary files</param>
        private void GetSrcFiles(string SrcPath, out List<string> LSConfigurationFiles, out List<ProjectInfoDocument> LSProjectInfoDoc, out List<string> LSContentLiberyFiles)
        {
            // Left as "" when the backup has no Configuration folder, and then the project list
            // below cannot be loaded.
            string _strProjectListPath = "";

            if (System.IO.Directory.Exists(SrcPath + "\\Configuration\\"))
            {
                LSConfigurationFiles = OfficeServiceHelper.GetFolderAllFiles(SrcPath + "\\Configuration\\");
                _strProjectListPath = SrcPath  + "\\Configuration\\ProjectList.xml";
            }
            else
            {
                LSConfigurationFiles = null;
            }


            // Restore reads "Configuration\ProjectList.xml" from the backup. It keeps only the
            // "Projects" subfolders whose name matches a listed project.
            ProjectsManager pm = new ProjectsManager(_strProjectListPath);
            if (!pm.LoadProjectListXmlDoc(_strProjectListPath))
                LSProjectInfoDoc = null;
            List<DataStruct.ProjectInfo> LSprojectInList = pm.GetProjectList();
            if (LSprojectInList != null && LSprojectInList.Count > 0)
            {

                try
                {
                    // A missing Projects folder throws here, which the catch turns into a null
                    // project list.
                    string[] AllPath = System.IO.Directory.GetDirectories(SrcPath + "\\Projects\\");
                    if (AllPath != null && AllPath.Length > 0)
                    {
                        List<ProjectInfoDocument> LSReturnProjec = new List<ProjectInfoDocument>();
                        foreach (string tmpStr in AllPath)
                        {
                            // The folder name is compared with listed project names. A folder name
                            // containing a dot loses the part after it.
                            string tmpProName = System.IO.Path.GetFileNameWithoutExtension(tmpStr);
                            foreach (DataStruct.ProjectInfo tmpPro in LSprojectInList)
                            {
                                if (PowerReuseUtilities.CompareStr(tmpPro.ProjectName, tmpProName))
                                {
                                    ProjectInfoDocument tmpDoc = new ProjectInfoDocument();
                                    tmpDoc.ProjectID = tmpPro.ProjectID;
                                    tmpDoc.ProjectName = tmpPro.ProjectName;
                                    tmpDoc.CreatedTime = tmpPro.CreatedTime;
                                    tmpDoc.LastModifyTime = tmpPro.LastModifyTime;
                                    tmpDoc.OfficeExtVer = tmpPro.OfficeExtVer;
                                    tmpDoc.OfficeIntVer = tmpPro.OfficeIntVer;
                                    tmpDoc.ProjectPath = tmpPro.ProjectPath;
                                    tmpDoc.LSDocuments = OfficeServiceHelper.GetFolderAllFiles(tmpStr);
                                    // Tells the caller whether a project with that name is already
                                    // in the current list.
                                    tmpDoc.IsAreadyExistsInProjectList = ChcekProjectExistsInProjectList(tmpPro.ProjectName);
                                    LSReturnProjec.Add(tmpDoc);
                                    break;
                                }
                            }
                        }
                        LSProjectInfoDoc = LSReturnProjec;
                    }
                    else
                    {
                        LSProjectInfoDoc = null;
                    }
                }
                catch
                {
                    LSProjectInfoDoc = null;
                }

            }
            else
            {
                LSProjectInfoDoc = null;
            }

            // Content-library files come from "ContentLibrary" under the backup root, or null when
            // it is missing.
            if (System.IO.Directory.Exists(SrcPath + "\\ContentLibrary\\"))
            {

                LSContentLiberyFiles = OfficeServiceHelper.GetFolderAllFiles(SrcPath + "\\ContentLibrary\\");
            }
            else
            {
                LSContentLiberyFiles = null;
            }
        }

        /// <summary>
        /// To test the folder is exist or not, if not create the DstDirectory includ Parant folder
        /// </summary>
        /// <param name="DstDirectory"></param>
        /// <returns>true:Directory exited or create sucess;false create fail</returns>
        private static bool CertificationDirectory(string DstDirectory)
        {
            // A path with an extension is treated as a file, and only its parent directory is
            // created. A folder name containing a dot is therefore treated as a file too. Failures
            // are reported through ErMsg and false, not thrown.
            bool result = false;
            try
            {
                // Example: "C:\X\a.doc" creates only "C:\X", while "C:\X\New" creates "C:\X\New".
                string tmpext = System.IO.Path.GetExtension(DstDirectory);
                if (tmpext != null && !tmpext.Equals(""))
                {
                    if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(DstDirectory)) == false)
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(DstDirectory));
                    }
                }
                else
                {
                    if (System.IO.Directory.Exists(DstDirectory) == false)
                    {
                        System.IO.Directory.CreateDirectory(DstDirectory);
                    }                    
                }
                result = true;
            }
            catch (System.Exception _e)
            {
                ErMsg.Msg = _e.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// To get all infomation in xml file according the ProjectID to the form
        /// </summary>
        /// <param name="StrProjectID">The ProjectID</param>
        /// <param name="ProjectReuslt">A structure</param>
        /// <returns></returns>
        private bool GetProjectAllInfo(string StrProjectID, ref ReturnProjectResult ProjectReuslt)
        {
            bool result = false;
            ReturnProjectResult TmpProReult = new ReturnProjectResult();
            // The ID is copied even when the project is not found, but then ProjectReuslt is left
            // unchanged.
            if (StrProjectID != null)
            {
                TmpProReult.ProjectID = StrProjectID;
            }
            DataStruct.ProjectInfo TmpProInfo = GetProjectInfoByID(StrProjectID);
            if (TmpProInfo != null)
            {
                TmpProReult.ProjectPath = TmpProInfo.ProjectPath;
                TmpProReult.ProjectName = TmpProInfo.ProjectName;
                TmpProReult.CreatedTime = TmpProInfo.CreatedTime;
                TmpProReult.LastModifyTime = TmpProInfo.LastModifyTime;
                TmpProReult.OfficeIntVer = TmpProInfo.OfficeIntVer;
                TmpProReult.OfficeExtVer = TmpProInfo.OfficeExtVer;
                // The references are reconciled with the disk, so missing files are reported and
                // dropped here.
                List<DataStruct.DocumentRefInfo> tmpLstRef = GetDocRefInfoList(StrProjectID);
                TmpProReult.LSProjectDocumentRefInfo = tmpLstRef;
                ProjectReuslt = TmpProReult;
                result = true;
            }
            return result;

        }

        /// <summary>
        /// Update project last modify time
        /// </summary>
        /// <param name="StrProjectID">The project id</param>
        /// <param name="DocID">Only work for creator and version information</param>
        /// <returns></returns>
        private bool UpdateProjectLMT(string StrProjectID, string DocID)
        {
            bool result = false;
            try
            {
                // An unknown ID gives null, and the resulting exception is caught below, giving
                // false.
                DataStruct.ProjectInfo TmpProInfo = GetProjectInfoByID(StrProjectID);
                TmpProInfo.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Opening the use file also refreshes the creator name and version to the current
                // product. When a document code is given, that document's modification time is
                // updated too.
                ProjectXML = new ProjectClass(TmpProInfo.ProjectPath + "\\" + TmpProInfo.ProjectName + ".use");
                if (ProjectXML.CreatorName.Equals(DataStruct.Strings.ConstVariablesStr.ProductName) == false)
                {
                    ProjectXML.CreatorName = DataStruct.Strings.ConstVariablesStr.ProductName;
                }
                if (ProjectXML.CreatorVersion.Equals(DataStruct.Strings.ConstVariablesStr.ProductVersion) == false)
                {
                    ProjectXML.CreatorVersion = DataStruct.Strings.ConstVariablesStr.ProductVersion;
                }
                if (DocID != null && !DocID.Trim().Equals(""))
                {
                    List<DataStruct.DocumentRefInfo> tmpLst = GetDocRefInfoList(StrProjectID);
                    // The document code is matched against the reconciled list. An unknown code
                    // yields an empty reference.
                    DataStruct.DocumentRefInfo tmpDoc = GetDocumentRefInfo(tmpLst, DocID);

                    List<UpdateDocumentRefInfo> tmpLstDocRef = new List<UpdateDocumentRefInfo>();

                    UpdateDocumentRefInfo tempUpdateDocRef = new UpdateDocumentRefInfo();
                    tempUpdateDocRef.Content = tmpDoc.Content;
                    tempUpdateDocRef.CreatedTime = tmpDoc.CreatedTime;
                    tempUpdateDocRef.Document = tmpDoc.Document;
                    tempUpdateDocRef.DocumentCode = tmpDoc.DocumentCode;
                    tempUpdateDocRef.DocumentName = tmpDoc.DocumentName;
                    tempUpdateDocRef.FileName = tmpDoc.FileName;
                    tempUpdateDocRef.Embed = tmpDoc.Embed;
                    tempUpdateDocRef.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    // Office keeps its stored value. Only LastModifyTime changes.
                    tempUpdateDocRef.Office = tmpDoc.Office.ToString();
                    tempUpdateDocRef.Order = tmpDoc.Order;
                    tempUpdateDocRef.OrgOffice = tmpDoc.Office;
                    tempUpdateDocRef.OrgOrder = tmpDoc.Order;
                    tempUpdateDocRef.OrgDocument = tmpDoc.Document;
                    tempUpdateDocRef.OrgDocumentCode = tmpDoc.DocumentCode;
                    tempUpdateDocRef.OrgDocumentName = tmpDoc.DocumentName;
                    tmpLstDocRef.Add(tempUpdateDocRef);

                    ProjectXML.UpdateDocumentRefs(ref tmpLstDocRef);
                }
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
                // The list entry is rewritten with the new last-modified time.
                if (PMClass.UpdateProject(TmpProInfo))
                    result = true;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Check projectname exists in project list
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <returns>true:Exixts in project list,false:not exists in project list</returns>
        private bool ChcekProjectExistsInProjectList(string ProjectName)
        {
            // The project list is re-read from disk on each call, so changes made by other code
            // are seen.
            PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
            List<DataStruct.ProjectInfo> tmpLst = PMClass.GetProjectList();
            if (tmpLst != null && tmpLst.Count > 0)
            {
                foreach (DataStruct.ProjectInfo tmpStr in tmpLst)
                {
                    // Names are compared through PowerReuseUtilities.CompareStr.
                    if (PowerReuseUtilities.CompareStr(tmpStr.ProjectName, ProjectName))
                    {
                        return true;
                    }
                 
                }
            }
            return false;

        }
    
        /// <summary>
        /// According to the list of project found to achieve local disk in/file data does not exist, or the local disk (workgroup =2007 is its Office=2007,
        /// no 2007 is not Office=2007)File data does not represent the incompatibility
        /// </summary>
        /// <param name="LSProjectInfo">Project information list</param>
        /// <param name="LSLoadProjects">Local disk document data and inform the list of project match</param>
        /// <param name="CheckOfficeVer">True: only load the projects compatible with the installed Office; False: load all existing projects</param>
        /// <returns>The list of the item in the local disk is not found</returns>
        private static List<DataStruct.ProjectInfo> GetNotExistsInHardiskProject(List<DataStruct.ProjectInfo> LSProjectInfo, ref List<DataStruct.ProjectInfo> LSLoadProjects, bool CheckOfficeVer)
        {
            List<DataStruct.ProjectInfo> tmpNotExistsToPRM = new List<ProjectInfo>();
            foreach (DataStruct.ProjectInfo tmpProject in LSProjectInfo)
            {
                if (System.IO.Directory.Exists(tmpProject.ProjectPath) == false)
                {//No exist on local disk
                    tmpNotExistsToPRM.Add(tmpProject);
                }
                else
                {
                    OfficeVersion tmpVersion = 0;
                    try
                    {
                        // An unparsable OfficeIntVer throws here. The exception is swallowed, so
                        // tmpVersion stays 0 and the project is treated as compatible.
                        tmpVersion = (OfficeVersion)System.Enum.Parse(typeof(OfficeVersion), tmpProject.OfficeIntVer);
                    }
                    catch
                    {
                    }
                    // A project is kept when its version text does not parse, when it shares the
                    // installed Office generation, or when CheckOfficeVer is false. Example: an
                    // Office2003 project under Office2007, with the check on, is neither kept nor
                    // reported missing.
                    if ((tmpVersion == 0) || (( tmpVersion == OfficeVersion.Office2007 && OfficeServiceHelper.OfficeVer == OfficeVersion.Office2007) || ( tmpVersion != OfficeVersion.Office2007 && OfficeServiceHelper.OfficeVer != OfficeVersion.Office2007)) || CheckOfficeVer == false)
                    {
                        LSLoadProjects.Add(tmpProject);
                    }
                    else
                        if (CheckOfficeVer == false)
                        {
                            LSLoadProjects.Add(tmpProject);
                        }
                }
            }
            return tmpNotExistsToPRM;
        }


        /// <summary>
        /// To check the project Exists
        /// </summary>
        /// <param name="Action">Return the Result bool[2] 0 represents IsLocateByID to 1 represents IsLocateByName</param>
        /// <returns></returns>
        public bool CheckIsProjectExsits(ref ActionStruct Action)
        {
            ArrayList lsParam = Action.ParameterData as ArrayList;
            if (lsParam != null &&lsParam.Count >0)
            {
                // Index 0 is the use-file path, turned into text.
                string StXMLPath = (lsParam)[0].ToString();
                string retProjectID = "";
                bool IsExistsInProjectList = false;
                bool PathAndNameExist = false;
                CheckIsProjectExsits(StXMLPath, out retProjectID, out IsExistsInProjectList, out PathAndNameExist);
                List<bool> lsReturn = new List<bool>();
                // Result is [name listed, listed path equals this file's folder].
                lsReturn.Add(IsExistsInProjectList);
                lsReturn.Add(PathAndNameExist);
                Action.Result = lsReturn;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Check File Exists in project list:
        /// If the project path and the project name exists, there is a project installed
        /// </summary>
        /// <param name="StrXMLPath"></param>
        /// <param name="StrProjectID">has exist return the result else null </param>
        /// <param name="IsExistsInProjectList"></param>
        /// <param name="PathAndNameExist"></param>
        private void CheckIsProjectExsits(string StrXMLPath, out string StrProjectID, out bool IsExistsInProjectList, out bool PathAndNameExist)
        {
            // Matches by project name only. The first listed project with that name sets the ID,
            // and PathAndNameExist tells whether its path equals this file's folder.
            string StrPath = System.IO.Path.GetDirectoryName(StrXMLPath);
            string projectName = System.IO.Path.GetFileNameWithoutExtension(StrXMLPath);
            PathAndNameExist = false;
            IsExistsInProjectList = false;
            string retProjectID = "";
            // Unlike most lookups here, an existing PMClass is reused and not recreated.
            if (PMClass == null)
            {
                PMClass = new ProjectsManager(PowerReuseUtilities.ProjectListXmlPath);
            }
            List<DataStruct.ProjectInfo> tmpProject = PMClass.GetProjectList();
            if (tmpProject != null && tmpProject.Count > 0)
            {
                foreach (DataStruct.ProjectInfo tmpPro in tmpProject)
                {
                    if (PowerReuseUtilities.CompareStr(tmpPro.ProjectName, projectName))
                    {
                        IsExistsInProjectList = true;
                        // Both paths have backslashes turned into forward slashes before
                        // comparing.
                        PathAndNameExist = PowerReuseUtilities.CompareStr(tmpPro.ProjectPath.Replace('\\', '/'), StrPath.Replace('\\', '/'));
                        retProjectID = tmpPro.ProjectID;
                        break;
                    }
                }
            }
            StrProjectID = retProjectID;
        }

        /// <summary>
        /// Get the office info which config in SystemConfig.xml file
        /// </summary>
        /// <returns>If cannot find the note abot any office info return null; else return OfficeInfo(version=int)</returns>
        private DataStruct.OfficeInfo GetSuportOfficeInfo()
        {
            DataStruct.OfficeInfo retOffice = null;
            List<DataStruct.OfficeInfo> lsSoftware = SystemConfigClass.GetDefaultOfficeSupportInfo();
            if (lsSoftware != null && lsSoftware.Count > 0)
            {
                foreach (DataStruct.OfficeInfo tmpInfo in lsSoftware)
                {
                    // The config's OfficeCode is compared with the installed version's enum name.
                    if (tmpInfo.OfficeCode.Equals(OfficeVer.Version.ToString()))
                    {
                        retOffice = tmpInfo;
                        break;
                    }
                }
            }
            return retOffice;
        }

        /// <summary>
        /// Test Office version is match the project version or Not
        /// The conditon for support: 1:The Same Office Version  OK
        ///                           2:Project data Office version is lower then PowerReuse support Office version OK
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        private bool IsSupportOfficeVer(string ProjectID)
        {
            bool ret = false;
            DataStruct.OfficeInfo retInfo = GetSuportOfficeInfo();
            // A null ID or an unsupported installed Office gives false without a message.
            if (retInfo != null && ProjectID != null)
            {
                string xmlFile = GetProjectXmlByID(ProjectID);
                ProjectXML = new ProjectClass(xmlFile);
                if (retInfo.OfficeCode != null && ProjectXML.ProjectOfficeCode != null)
                {
                    try
                    {
                        // The project's code is parsed into the enum. Unknown text throws, and the
                        // catch below records it.
                        OfficeVersion pjVersion = (OfficeVersion)System.Enum.Parse(typeof(OfficeVersion), ProjectXML.ProjectOfficeCode);
                        ErrorType OutErorrType;
                        OutErorrType = ErrorType.NullType;
                        // CheckOfficeVerCompatible decides and fills the error type that callers
                        // such as PR_OpenProjectByUSE pass on through ErMsg.
                        if (OfficeVer.CheckOfficeVerCompatible(pjVersion, ref OutErorrType ))
                        {
                            ret = true;
                        }
                        else
                        {
                            ErMsg.Msg = DataStruct.Strings.MsgBoxStr.OfficeNotSupportProject;
                            ret = false;
                            ErMsg.ErrorType = OutErorrType;
                            ErMsg.IsShowMsg = true;
                        }
                    }
                    catch (Exception _e)
                    {
                        ret = false;
                        ErMsg.Msg = _e.Message;
                    }

                }
                else
                {
                    ret = true;//An exceptional circumstances
                }
            }
            return ret;
        }

        /// <summary>
        /// Is the project support the file version or not
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        private bool IsProSupportFileVer(string ProjectID, string FileName)
        {
            bool ret = false;
            if (ProjectID != null)
            {
                string xmlFile = GetProjectXmlByID(ProjectID);
                ProjectXML = new ProjectClass(xmlFile);
                // The file's generation is worked out from its extension. An unknown extension
                // maps to None.
                OfficeVersion FileOffice = OfficeServiceHelper.GetOfficeVersionByExtend(System.IO.Path.GetExtension(FileName));
                if (ProjectXML.ProjectOfficeCode != null)
                {
                    OfficeVersion pjVersion = (OfficeVersion)System.Enum.Parse(typeof(OfficeVersion), ProjectXML.ProjectOfficeCode);
                    // Files are accepted only when they belong to the same generation as the
                    // project, Office2007 or not Office2007.
                    if ((pjVersion != OfficeVersion.Office2007 && FileOffice != OfficeVersion.Office2007 )
                        || ( pjVersion == OfficeVersion.Office2007 && FileOffice == OfficeVersion.Office2007))
                    {
                        ret = true;
                    }
                }
                else
                {
                    // With no project code, the file is compared with the installed Office
                    // instead. A mismatch records whether the file is newer or older; ImportFiles
                    // uses this to offer conversion.
                    if (FileOffice == OfficeVersion.None)
                    {//The unknow document type
                        ret = false;
                    }
                    else
                    {
                        try
                        {
                            OfficeVersion fOffice = FileOffice;
                            OfficeVersion Office = OfficeVer.Version;

                            if ((fOffice != OfficeVersion.Office2007 && Office != OfficeVersion.Office2007)
                              || (fOffice == OfficeVersion.Office2007 && FileOffice == OfficeVersion.Office2007))
                            {
                                ret = true;
                            }
                            else
                                if (fOffice > Office)
                                {
                                    ret = false;
                                    ErMsg.ErrorType = ErrorType.FileIsLargetThanPro;
                                }
                                else
                                {
                                    ret = false;
                                    ErMsg.ErrorType = ErrorType.FileIsLittleThanPro;
                                }
                        }
                        catch (Exception _e)
                        {
                            ret = false;
                            ErMsg.Msg = _e.Message;
                        }
 
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Get the project name which is not exists, if the project path exists not exists at once, else modify the owned
        /// In the index to increase oneself add oneself
        /// </summary>
        /// <param name="ProjectPath"></param>
        /// <returns></returns>
        private string GetUniProjectName(string ProjectPath)
        {
            string tmpProjectName = System.IO.Path.GetFileNameWithoutExtension(ProjectPath);
            string ret = tmpProjectName;
            int i = 0;
            string ret2 = ProjectPath;
            bool fflag = false;
            bool tflag = false;
            // Example: "C:\P\Proj" with "Proj" listed and "C:\P\Proj(1)" existing gives
            // "C:\P\Proj(2)".
            string format = "({[n]})";
            string retPath = System.IO.Path.GetDirectoryName(ProjectPath);
            if (retPath != null)
            {
                // A trailing backslash is ensured, so the name can be appended directly.
                retPath = retPath.EndsWith("\\") ? retPath : (retPath + "\\");
            }
            else
            {
                // With no parent directory, the input itself is used as the prefix.
                retPath = ProjectPath;
            }
            // The two checks are repeated until one full pass changes nothing. A name freed by the
            // list check may still collide with a folder, and the reverse.
            while (!fflag || !tflag)
            {
                // The counter i is shared by both checks, so numbers only grow.
                while (ChcekProjectExistsInProjectList(ret))
                {
                    i++;
                    ret = tmpProjectName + format.Replace("{[n]}", i.ToString());
                    ret2 = retPath + ret;
                    tflag = false;
                }
                fflag = true;
                while (System.IO.Directory.Exists(ret2))
                {
                    i++;
                    ret = tmpProjectName + format.Replace("{[n]}", i.ToString());
                    ret2 = retPath + ret;
                    fflag = false;
                }
                tflag = true;
            }
            // The full path is returned. When the input name is free both in the list and on disk,
            // it is returned unchanged.
            return ret2;
        }

        private bool CheckUseFileFormat(string useFileName)
        {
            if (useFileName != null && !useFileName.Equals(""))
            {
                try
                {
                    // The use file counts as valid when ProjectClass can be built from it, and the
                    // instance is kept in ProjectXML.
                    ProjectXML = new ProjectClass(useFileName);
                    return true;
                }
                catch
                {
                    ErMsg.Msg = DataStruct.Strings.MsgBoxStr.NotOurProjectFileMsg;
                    ErMsg.IsShowMsg = true;
                    return false;
                }
            }
            else
            {
                ErMsg.Msg = DataStruct.Strings.MsgBoxStr.NotOurProjectFileMsg;
                ErMsg.IsShowMsg = true;
                return false;
            }
        }

        private bool CheckProjectZipFormat(string uszFileName, ref string tmpUseFileName)
        {
            bool retVal = false;
            // Only a ".usz" extension is accepted, compared through CompareStr.
            if (PowerReuseUtilities.CompareStr(System.IO.Path.GetExtension(uszFileName), ".usz"))
            {
                // The unpack folder is fixed and cleared first, so leftovers from an earlier
                // archive are not mixed in.
                tmpUseFileName = System.IO.Path.GetTempPath() + DataStruct.Strings.ConstVariablesStr.DefaultProName;
                if (System.IO.Directory.Exists(tmpUseFileName))
                {
                    try
                    {
                        System.IO.Directory.Delete(tmpUseFileName, true);
                    }
                    catch
                    {
                    }
                }
                // The archive is unpacked into the fixed temp folder.
                if (PowerReuseUtilities.UnZipFile(tmpUseFileName, uszFileName))
                {
                    string iUseFile = "";
                    List<string> tmpUse = OfficeServiceHelper.GetFolderAllFiles(tmpUseFileName);
                    // The first .use file found in the archive is taken as the project.
                    foreach (string tmpstr in tmpUse)
                    {
                        if (PowerReuseUtilities.CompareStr(System.IO.Path.GetExtension(tmpstr), ".use"))
                        {
                            iUseFile = tmpstr;
                            break;
                        }
                    }
                    // An archive with no .use file passes "" and is rejected.
                    retVal = CheckUseFileFormat(iUseFile);
                    // On return the ref argument holds the unpacked use-file path, or "" when none
                    // was found.
                    tmpUseFileName = iUseFile;
 
                }
                
            }
            return retVal;
        }
        #endregion

        #region PE_Method

        public ContentLibraryService ContentLibraryService
        {
            get
            {
                return this._ContentLibraryService;
            }
        }

        /// <summary>
        /// The setter accepts a value and ignores it, so the service can only be replaced through
        /// the init methods.
        /// </summary>
        public DynamicDataService DynamicService
        {
            get { return this._DynamicDataService; }
            set { }
        }


        /// <summary>
        /// Initialize the MainForm PE
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public bool InitContentLibrabry(ref ActionStruct Action)
        {
            bool result = false;

            // get a config file name
            string configv = PowerReuseUtilities.ContentLibraryFolderPath;
            string configpath = PowerReuseUtilities.ContentLiberyXmlPath;

            // The service is created only when both the library XML and its folder exist.
            // Otherwise false, with no message.
            if (File.Exists(configpath) && Directory.Exists(configv))
            {
                _ContentLibraryService = new ContentLibraryService(configpath, configv);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Initallize the Dynamic service
        /// </summary>
        /// <param name="ProjectID"></param>
        public void InitDynamicService(string ProjectID)
        {
            // Each project keeps its dynamic data in "<project>\DynamicDatas". The index and
            // folder are created with defaults on first use. Both this service and the shared
            // PRService instance are pointed at them.
            string PrjPath = GetProjectPathByID(ProjectID) + "\\DynamicDatas\\DynamicData Folder";
            // The folder path is published through PowerReuseUtilities before the folder is
            // checked or created.
            PowerReuseUtilities.DynamicDataFolderPath = PrjPath;
            if (!Directory.Exists(PrjPath))
            {
                Directory.CreateDirectory(PrjPath);
            }
            string PrjXML = GetProjectPathByID(ProjectID) + "\\DynamicDatas\\DynamicDataIndex.xml";
            PowerReuseUtilities.DynamicDataXmlPath = PrjXML;

            if (!System.IO.File.Exists(PrjXML))
            {
                // The index XML is created empty before the services open it.
                ContentLibraryClass.CreatContentXmlDoc(PrjXML);
                // The new index file's rights are reduced right after it is created, before any
                // service opens it.
                PowerReuseUtilities.DecreaseFileRight(PrjXML);
                
                // Two separate service instances are built on the same files: one here, and one on
                // the shared PRService instance.
                _DynamicDataService = new DynamicDataService(PrjXML,PrjPath );
                PRService.OfficeServiceTmp._DynamicDataService = new DynamicDataService(PrjXML,PrjPath );
                // Default content is created through this service's instance, only when the index
                // was new.
                _DynamicDataService.CL_CreateDefault();
            }
            else
            {
                _DynamicDataService = new DynamicDataService(PrjXML,PrjPath );
                PRService.OfficeServiceTmp._DynamicDataService = new DynamicDataService(PrjXML,PrjPath );
            }
        }

        /// <summary>
        /// For upgrade use
        /// </summary>
        /// <param name="ProjectPath"></param>
        private void InitDynamicServiceByPath( string ProjectPath)
        {
            // The same layout as InitDynamicService, but from a folder path, so it works before
            // the project list has been updated.
            string PrjPath = ProjectPath + "\\DynamicDatas\\DynamicData Folder";
            PowerReuseUtilities.DynamicDataFolderPath = PrjPath;
            if (!Directory.Exists(PrjPath))
            {
                Directory.CreateDirectory(PrjPath);
            }
            string PrjXML = ProjectPath + "\\DynamicDatas\\DynamicDataIndex.xml";
            PowerReuseUtilities.DynamicDataXmlPath = PrjXML;

            if (!System.IO.File.Exists(PrjXML))
            {
                ContentLibraryClass.CreatContentXmlDoc(PrjXML);
                // The new index file's rights are reduced before any service opens it.
                PowerReuseUtilities.DecreaseFileRight(PrjXML);

                _DynamicDataService = new DynamicDataService(PrjXML, PrjPath);
                PRService.OfficeServiceTmp._DynamicDataService = new DynamicDataService(PrjXML, PrjPath);
                _DynamicDataService.CL_CreateDefault();
            }
            else
            {
                // An existing index is opened as is, without writing defaults.
                _DynamicDataService = new DynamicDataService(PrjXML,PrjPath );
                PRService.OfficeServiceTmp._DynamicDataService = new DynamicDataService(PrjXML,PrjPath );
            }

        }

        #endregion

        #region Save Last Position size listiview manner functions
        public bool SaveCLSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            // An empty point or size is not written, so the stored value stays. The expanded flag
            // and list-view state are always written.
            LibraryFormLastParam lfp = Action.ParameterData as LibraryFormLastParam;
            if (lfp != null)
            {
                if (!lfp.LastFormLocation.IsEmpty)
                    SystemConfigClass.LastCLFormLocation = lfp.LastFormLocation.ToString();
                if (!lfp.LastFormSize.IsEmpty)
                    SystemConfigClass.LastCLFormSize = lfp.LastFormSize.ToString();
                if (!lfp.LastLeftPaneSize.IsEmpty)
                    SystemConfigClass.LastCLLeftPaneSize = lfp.LastLeftPaneSize.ToString();
                // Bools and enums are stored as their text, which the loaders convert back.
                SystemConfigClass.LastCLIstExpanded = (lfp.IsLastExpanded).ToString();
                if (!lfp.LastListViewSize.IsEmpty)
                    SystemConfigClass.LastCLListViewSize = lfp.LastListViewSize.ToString();
                SystemConfigClass.LastCLListViewState = (lfp.LastListViewState).ToString();
                if (!lfp.LastPreViewSize.IsEmpty)
                    SystemConfigClass.LastCLPreViewSize = lfp.LastPreViewSize.ToString();
                if (!string.IsNullOrEmpty(lfp.LastSelectedNodeID))
                    SystemConfigClass.LastCLSelectedNodeID = lfp.LastSelectedNodeID;
                IsOk = true;
            }
            return IsOk;

        }

        public bool LoadCLSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            LibraryFormLastParam lfp = new LibraryFormLastParam();
            // A setting that was never saved defaults to expanded.
            lfp.IsLastExpanded = ((SystemConfigClass.LastCLIstExpanded) == null) ? true : System.Convert.ToBoolean(SystemConfigClass.LastCLIstExpanded);
            // ConvertSpecialData turns the stored text back into a point, size or view.
            lfp.LastFormLocation = ConvertSpecialData.ToPoint(SystemConfigClass.LastCLFormLocation);
            lfp.LastFormSize = ConvertSpecialData.ToSize(SystemConfigClass.LastCLFormSize);
            lfp.LastLeftPaneSize = ConvertSpecialData.ToSize(SystemConfigClass.LastCLLeftPaneSize);
            lfp.LastListViewSize = ConvertSpecialData.ToSize(SystemConfigClass.LastCLListViewSize);
            lfp.LastListViewState = ConvertSpecialData.ToView(SystemConfigClass.LastCLListViewState);
            lfp.LastPreViewSize = ConvertSpecialData.ToSize(SystemConfigClass.LastCLPreViewSize);
            lfp.LastSelectedNodeID = SystemConfigClass.LastCLSelectedNodeID;

            Action.Result = lfp;
            IsOk = true;

            return IsOk;

        }

        public bool SaveFMSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            // The same rules as SaveCLSetting, for the FM form's settings.
            LibraryFormLastParam lfp = Action.ParameterData as LibraryFormLastParam;
            if (lfp != null)
            {
                if (!lfp.LastFormLocation.IsEmpty)
                    SystemConfigClass.LastFMFormLocation = lfp.LastFormLocation.ToString();
                if (!lfp.LastFormSize.IsEmpty)
                    SystemConfigClass.LastFMFormSize = lfp.LastFormSize.ToString();
                if (!lfp.LastLeftPaneSize.IsEmpty)
                    SystemConfigClass.LastFMLeftPaneSize = lfp.LastLeftPaneSize.ToString();


                SystemConfigClass.LastFMIstExpanded = (lfp.IsLastExpanded).ToString();
                if (!lfp.LastListViewSize.IsEmpty)
                    SystemConfigClass.LastFMListViewSize = lfp.LastListViewSize.ToString();
                SystemConfigClass.LastFMListViewState = (lfp.LastListViewState).ToString();
                if (!lfp.LastPreViewSize.IsEmpty)
                    SystemConfigClass.LastFMPreViewSize = lfp.LastPreViewSize.ToString();
                if (!string.IsNullOrEmpty(lfp.LastSelectedNodeID))
                    SystemConfigClass.LastFMSelectedNodeID = lfp.LastSelectedNodeID;
                IsOk = true;
            }
            return IsOk;

        }

        public bool LoadFMSettting(ref ActionStruct Action)
        {
            bool IsOk = false;
            LibraryFormLastParam lfp = new LibraryFormLastParam();
            // A missing expanded value defaults to true, as for the CL form.
            lfp.IsLastExpanded = ((SystemConfigClass.LastFMIstExpanded) == null) ? true : System.Convert.ToBoolean(SystemConfigClass.LastFMIstExpanded);
            lfp.LastFormLocation = ConvertSpecialData.ToPoint(SystemConfigClass.LastFMFormLocation);
            lfp.LastFormSize = ConvertSpecialData.ToSize(SystemConfigClass.LastFMFormSize);
            lfp.LastLeftPaneSize = ConvertSpecialData.ToSize(SystemConfigClass.LastFMLeftPaneSize);
            lfp.LastListViewSize = ConvertSpecialData.ToSize(SystemConfigClass.LastFMListViewSize);
            lfp.LastListViewState = ConvertSpecialData.ToView(SystemConfigClass.LastFMListViewState);
            lfp.LastPreViewSize = ConvertSpecialData.ToSize(SystemConfigClass.LastFMPreViewSize);
            lfp.LastSelectedNodeID = SystemConfigClass.LastFMSelectedNodeID;
            Action.Result = lfp;
            IsOk = true;
            return IsOk;

        }

        public bool SaveItemEditorSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            // Editor forms store location, size, expanded state and left-pane size.
            EditorFormLastParam ef = Action.ParameterData as EditorFormLastParam;
            if (ef != null)
            {
                if (!ef.LastFormLocation.IsEmpty)
                    SystemConfigClass.LastIEFormLocation = ef.LastFormLocation.ToString();
                if (!ef.LastFormSize.IsEmpty)
                    SystemConfigClass.LastIEFormSize = ef.LastFormSize.ToString();
                SystemConfigClass.LastIEIsExpanded = (ef.IsLastExpanded).ToString();
                if (!ef.LastLeftPaneSize.IsEmpty)
                    SystemConfigClass.LastIELeftPaneSize = ef.LastLeftPaneSize.ToString();
                IsOk = true;
            }
            return IsOk;
        }

        public bool LoadItemEditorSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            EditorFormLastParam ieft = new EditorFormLastParam();
            ieft.LastFormLocation = ConvertSpecialData.ToPoint(SystemConfigClass.LastIEFormLocation);
            ieft.LastFormSize = ConvertSpecialData.ToSize(SystemConfigClass.LastIEFormSize);
            // Expanded defaults to true when no value was saved.
            ieft.IsLastExpanded = ((SystemConfigClass.LastIEIsExpanded) == null) ? true : System.Convert.ToBoolean(SystemConfigClass.LastIEIsExpanded);
            ieft.LastLeftPaneSize = ConvertSpecialData.ToSize(SystemConfigClass.LastIELeftPaneSize);
            Action.Result = ieft;
            IsOk = true;
            return IsOk;

        }

        public bool SaveFieldEditorSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            // The same rules as SaveItemEditorSetting, for the FE form.
            EditorFormLastParam ef = Action.ParameterData as EditorFormLastParam;
            if (ef != null)
            {
                if (!ef.LastFormLocation.IsEmpty)
                    SystemConfigClass.LastFEFormLocation = ef.LastFormLocation.ToString();
                if (!ef.LastFormSize.IsEmpty)
                    SystemConfigClass.LastFEFormSize = ef.LastFormSize.ToString();
                SystemConfigClass.LastFEIsExpanded = (ef.IsLastExpanded).ToString();
                if (!ef.LastLeftPaneSize.IsEmpty)
                    SystemConfigClass.LastFELeftPaneSize = ef.LastLeftPaneSize.ToString();
                IsOk = true;
            }
            return IsOk;
        }

        public bool LoadFieldEditorSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            EditorFormLastParam ieft = new EditorFormLastParam();
            ieft.LastFormLocation = ConvertSpecialData.ToPoint(SystemConfigClass.LastFEFormLocation);
            ieft.LastFormSize = ConvertSpecialData.ToSize(SystemConfigClass.LastFEFormSize);
            ieft.IsLastExpanded = ((SystemConfigClass.LastFEIsExpanded) == null) ? true : System.Convert.ToBoolean(SystemConfigClass.LastFEIsExpanded);
            ieft.LastLeftPaneSize = ConvertSpecialData.ToSize(SystemConfigClass.LastFELeftPaneSize);
            Action.Result = ieft;
            IsOk = true;
            return IsOk;

        }

        public bool SavePRSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            // Besides the layout, the two message-visibility flags are always written.
            PowerReuseFormLastParam ieft = Action.ParameterData as PowerReuseFormLastParam;
            if (ieft != null)
            {
                if (!ieft.LastFormLocation.IsEmpty)
                    SystemConfigClass.LastPRFormLocation = ieft.LastFormLocation.ToString();
                if (!ieft.LastFormSize.IsEmpty)
                    SystemConfigClass.LastPRFormSize = ieft.LastFormSize.ToString();
                SystemConfigClass.LastPRIsExpanded = (ieft.IsLastExpanded).ToString();
                if (!ieft.LastLeftPaneSize.IsEmpty)
                    SystemConfigClass.LastPRLeftPaneSize = ieft.LastLeftPaneSize.ToString();
                SystemConfigClass.IsShowSaveDDMess = (ieft.IsShowSaveDDMess).ToString();
                SystemConfigClass.IsShowTipForm = (ieft.IsShowTipForm).ToString();
                IsOk = true;
            }
            return IsOk;
        }

        public bool LoadPRSetting(ref ActionStruct Action)
        {
            bool IsOk = false;
            PowerReuseFormLastParam ieft = new PowerReuseFormLastParam();
            ieft.LastFormLocation = ConvertSpecialData.ToPoint(SystemConfigClass.LastPRFormLocation);
            ieft.LastFormSize = ConvertSpecialData.ToSize(SystemConfigClass.LastPRFormSize);
            ieft.IsLastExpanded = ((SystemConfigClass.LastPRIsExpanded) == null) ? true : System.Convert.ToBoolean(SystemConfigClass.LastPRIsExpanded);
            ieft.LastLeftPaneSize = ConvertSpecialData.ToSize(SystemConfigClass.LastPRLeftPaneSize);
            // Missing flags default to true.
            ieft.IsShowSaveDDMess = ((SystemConfigClass.IsShowSaveDDMess) == null) ? true : System.Convert.ToBoolean(SystemConfigClass.IsShowSaveDDMess);
            ieft.IsShowTipForm = ((SystemConfigClass.IsShowTipForm) == null) ? true : System.Convert.ToBoolean(SystemConfigClass.IsShowTipForm);
            Action.Result = ieft;
            IsOk = true;
            return IsOk;

        }

        public void UpgradeSettingFrom10To11()
        {
            ActionStruct Action = new ActionStruct();

            try
            {
                // Loads the current settings first, so only the two flags change.
                LoadPRSetting(ref Action);
                PowerReuseFormLastParam PRLast = Action.Result as PowerReuseFormLastParam;
                // A stored "False" for either message flag is turned back into true, so both
                // prompts show again after the upgrade.
                PRLast.IsShowSaveDDMess = ((SystemConfigClass.IsShowSaveDDMess) == null || (SystemConfigClass.IsShowSaveDDMess.Equals(false.ToString()))) ? true : System.Convert.ToBoolean(SystemConfigClass.IsShowSaveDDMess);
                PRLast.IsShowTipForm = ((SystemConfigClass.IsShowTipForm) == null || (SystemConfigClass.IsShowTipForm.Equals(false.ToString()))) ? true : System.Convert.ToBoolean(SystemConfigClass.IsShowTipForm);
                Action = new ActionStruct();
                Action.ParameterData = PRLast;
                // Saving writes the layout back unchanged and stores the recomputed flags.
                SavePRSetting(ref Action);
            }
            catch (System.NullReferenceException Ne)
            {
                // Only NullReferenceException is caught here. The exception is turned into text
                // and discarded.
                Ne.ToString();
            }
            
        }
        #endregion //All SaveLast position size listview manner
    }
}
