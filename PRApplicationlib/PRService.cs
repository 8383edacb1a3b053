/*
 * Dispatches each request by its ActionID to one handler. Most go to a method of the process-wide
 * OfficeService, and the config-path requests go to OtherService. The share-data requests go
 * through ShareDataRequest to the content library or to the project's fields. Each call resets
 * ErMsg, runs at most one handler and turns its bool result into ActionState. Message is filled
 * with ErMsg only when the handler left no PRErrorMsg of its own. ShareDataRequest maps the
 * caller's operate mode to one CL_ShareDataManager knows and restores it after the call, so the
 * caller's parameter comes back with its own mode. An ActionID without a case ends as
 * ExecuteError.
 */
using DataStruct;

namespace PRApplicationlib
{
    /// <summary>
    /// The one door of the windows to the services: ParseService sends a request (ActionID, ParameterData)
    /// to the method of OfficeService, of the content library or of the open project's fields that implements
    /// it, and answers with ActionState (ExecuteFinished, which every caller's "done" name stands for, or
    /// ExecuteError), Result and Message (a PRErrorMsg on failure). Every instance works on the one shared
    /// OfficeServiceTmp, so the state of the services lasts from one request to the next.
    /// </summary>
    public class PRService : ServiceClass
    {
        /// <summary>
        /// Shared by every PRService instance; it is null until OfficeServiceTmp is first read.
        /// </summary>
        private static OfficeService _OfficeServiceTmp;

        /// <summary>
        /// The services of the process, created at the first request.
        /// </summary>
        public static OfficeService OfficeServiceTmp
        {
            get
            {
                // Created on first use and kept for the rest of the process; nothing in this class
                // resets it.
                if (_OfficeServiceTmp == null)
                {
                    _OfficeServiceTmp = new OfficeService();
                }
                return _OfficeServiceTmp;
            }
        }

        public PRService()
        {
        }

        /// <summary>
        /// hwnd becomes the parent window of the services' dialogs.
        /// </summary>
        public PRService(int hwnd)
        {
            ParentHwd = hwnd;
        }

        public void ParseService(ref ActionStruct Action)
        {
            // A fresh error object for every request, so an earlier request's message is never
            // reported for this one.
            ErMsg = new PRErrorMsg();
            OfficeService OS = OfficeServiceTmp;
            // Stays false for an ActionID without a case, which therefore ends as ExecuteError.
            bool IsOk = false;
            switch (Action.ActionID)
            {
                case ActionID.VIEW_STARTLOADPR:
                case ActionID.LoadSrvID:
                    IsOk = OS.PM_ProjectManagerInit(ref Action);
                    break;
                case ActionID.COMMAND_START_POWERREUSE:
                    // The content library is set up first, but only the recent-project lookup
                    // decides IsOk.
                    OS.InitContentLibrabry(ref Action);
                    IsOk = OS.PR_GetRecentOpenProject(ref Action);
                    break;
                case ActionID.LoadID:
                case ActionID.GetProjects:
                    IsOk = OS.PM_GetProjectList(ref Action);
                    break;
                case ActionID.ProjectOpenWindowRecentProjectListGet:
                    IsOk = OS.PR_GetRecentOpenProject(ref Action);
                    break;
                case ActionID.PM_ProjectOperate_DocList_Get:
                case ActionID._GetDocInfos:
                    IsOk = OS.PM_GetFileList(ref Action);
                    break;
                case ActionID.Action_DBOperate_GetProjectDocRefList:
                    IsOk = OS.PR_GetDocumentList(ref Action);
                    break;
                case ActionID._GetPrjectInfoByID:
                    IsOk = OS.PE_GetProjectInfoByID(ref Action);
                    break;
                case ActionID.PM_AddProject:
                    IsOk = OS.PM_AddProjcet(ref Action);
                    break;
                case ActionID.PM_GetUniProjectName:
                    IsOk = OS.GetUniProjectName(ref Action);
                    break;
                case ActionID.PM_CheckProjectExists:
                    IsOk = OS.CheckIsProjectExsits(ref Action);
                    break;
                case ActionID.Project_NewPF:
                    IsOk = OS.PM_NewFile(ref Action);
                    break;
                case ActionID.COMMAND_IMPORT_DOCUMENT:
                case ActionID.DOCUMENT_IMPORT_CMD:
                    IsOk = OS.PM_Import(ref Action);
                    break;
                case ActionID.COMMAND_DELETE_DOCUMENT:
                case ActionID._DeletDocument:
                    IsOk = OS.PM_DeleteFile(ref Action);
                    break;
                case ActionID._CopyDocument:
                    IsOk = OS.PM_CopyFile(ref Action);
                    break;
                case ActionID._CutDocument:
                    IsOk = OS.PM_CutFile(ref Action);
                    break;
                case ActionID.ExportPowerReuseDocument:
                case ActionID.ExportID:
                    IsOk = OS.PM_Export(ref Action);
                    break;
                case ActionID.Project_Rename:
                case ActionID.DocumentMove:
                case ActionID.PM_RenameFile:
                case ActionID.PR_SaveAsFile:
                    IsOk = OS.PM_UpdateFile(ref Action);
                    break;
                case ActionID.ProjectMove:
                    IsOk = OS.PM_UpdateProjcet(ref Action);
                    break;
                case ActionID._DeletProject:
                    IsOk = OS.PM_DeleteProject(ref Action);
                    break;
                case ActionID._CopyPrject:
                    IsOk = OS.CopyProject(ref Action);
                    break;
                case ActionID.ImportProject:
                    IsOk = OS.ImporProject(ref Action);
                    break;
                case ActionID.ExportProject:
                case ActionID.PM_EXPORTPROJECT:
                    IsOk = OS.ExportProject(ref Action);
                    break;
                case ActionID.UNZIP_PROJECT:
                case ActionID.UnWrap:
                    IsOk = OS.CheckProjectZipFormat(ref Action);
                    break;
                case ActionID.PR_OpenProject:
                    IsOk = OS.PR_OpenProject(ref Action);
                    break;
                case ActionID.VIEW_OPENPROJECT:
                    IsOk = OS.PR_OpenProjectByUSE(ref Action);
                    break;
                case ActionID.PR_CloseProject:
                    IsOk = OS.PR_CloseProject(ref Action);
                    break;
                case ActionID.PR_UpdateOrderID:
                    IsOk = OS.PR_UpdateOrderID(ref Action);
                    break;
                case ActionID.UPDATE_PROJECT:
                    IsOk = OS.UpdateProjectOfficeVer(ref Action);
                    break;
                case ActionID.PROXY_WORLD_WIDE_WEB_SERVICE_COMMAND:
                    IsOk = OS.UpdateDocuemts(ref Action);
                    break;
                case ActionID.GetBackUpRestoreFileSystemDataByRestorePair:
                    IsOk = OS.PM_Bakup(ref Action);
                    break;
                case ActionID.BackUpRestoreFileSystemByRestorePair:
                    IsOk = OS.PM_Restore(ref Action);
                    break;
                case ActionID.NewRestoreProject:
                    IsOk = OS.PM_RestoreUpdateProjectList(ref Action);
                    break;
                case ActionID.RefDataREF_MANAGE:
                    IsOk = OS.PR_AddRefDynamicData(ref Action);
                    break;
                case ActionID.GetConfigPath:
                    // A new OtherService is made for each config-path request instead of using
                    // OfficeServiceTmp.
                    IsOk = new OtherService().GetConfigPath(ref Action);
                    break;
                case ActionID.SetConfigPath:
                    IsOk = new OtherService().SetConfigPath(ref Action);
                    break;
                // The window settings kept in the system configuration
                case ActionID.LoadLibraryFormParamFile:
                case ActionID.LibraryForm:
                    IsOk = OS.LoadCLSetting(ref Action);
                    break;
                case ActionID.SaveLibraryFormParamFile:
                case ActionID.SavePRLibraryToDB:
                    IsOk = OS.SaveCLSetting(ref Action);
                    break;
                case ActionID.FIELDMANAGER_LOAD:
                case ActionID.DataForm:
                    IsOk = OS.LoadFMSettting(ref Action);
                    break;
                case ActionID.FIELDMANAGER_SAVE:
                case ActionID.SavePRDataToDB:
                    IsOk = OS.SaveFMSetting(ref Action);
                    break;
                case ActionID.PowerReuseForm:
                    IsOk = OS.LoadPRSetting(ref Action);
                    break;
                case ActionID.SavePowerReuseFormToDB:
                    IsOk = OS.SavePRSetting(ref Action);
                    break;
                // The content library
                case ActionID.EXEC_GENERICCOMMON:
                case ActionID.SHARE_DATA_OPERATOR:
                case ActionID.CONTENT_LIBRARY:
                case ActionID.CL_SERVICE_NODEOPER:
                case ActionID.LoadContentLibraryTreeView:
                case ActionID.PR_ContentLibrary:
                case ActionID.DataLibOperation:
                case ActionID.ShareDataGetLibrayInfoOperate:
                case ActionID.ContentLibrary_FileMissingEvent:
                case ActionID.UpdateDataNode:
                    // The content library is created on demand; if it is still null afterwards,
                    // ShareDataRequest returns false and the request ends as ExecuteError.
                    if (OS.ContentLibraryService == null)
                    {
                        OS.InitContentLibrabry(ref Action);
                    }
                    IsOk = ShareDataRequest(OS.ContentLibraryService, ref Action);
                    break;
                // The main window's library tab and FieldManager both send ShareDataOperator: FieldManager's
                // own modes and its category rename go to the fields of the open project.
                case ActionID.ShareDataOperator:
                    ShareDataOperatorParam Param = Action.ParameterData as ShareDataOperatorParam;
                    // Modes whose enum value is at least ItemCopy's, plus ChangeCategoryNodeText,
                    // go to the project's fields. Every other mode goes to the content library,
                    // and so does a missing parameter, which ShareDataRequest then rejects.
                    bool IsField = Param != null && (Param.OperateMode >= ShareDataOperatorMode.ItemCopy || Param.OperateMode == ShareDataOperatorMode.ChangeCategoryNodeText);
                    IsOk = ShareDataRequest(IsField ? OS.DynamicService : OS.ContentLibraryService, ref Action);
                    break;
                // The fields of the open project
                case ActionID.ShareData_Operator:
                case ActionID.DataAccess_Operate:
                case ActionID.DoShareDataOperator:
                case ActionID.GET_SHAREDDATAS_ACTION:
                case ActionID.FM_SEARCH:
                case ActionID.DD_LoadPRPane:
                case ActionID.DeleteDataFromNavPane:
                case ActionID.Action_DataInfo_DeleteSharedData:
                case ActionID.GeneralCommand_EditDataItemInDataDetail:
                case ActionID.CommonITEM_CHANGE:
                case ActionID.NEW_DATAFOLDER:
                case ActionID.DELETE_DATAFIELD:
                case ActionID.MODIFY_OFFICE2007NAVIGATIONBUTTON_NAME:
                case ActionID.DELETEFIELD_ACTION:
                    // FieldEditor's CommonITEM_CHANGE, DataAccess_Operate and
                    // GeneralCommand_EditDataItemInDataDetail requests all arrive here and reach
                    // DynamicService's CL_ShareDataManager.
                    IsOk = ShareDataRequest(OS.DynamicService, ref Action);
                    break;
                // The other ActionIDs are commands the two programs send each other, no requests.
            }
            // ExecuteError covers both a handler that returned false and an ActionID with no case.
            Action.ActionState = IsOk ? State.ExecuteFinished : State.ExecuteError;
            // A handler's own PRErrorMsg is kept; any other Message, such as an empty string, is
            // replaced by ErMsg. A successful request keeps its Message as it is.
            if (!IsOk && !(Action.Message is PRErrorMsg))
            {
                Action.Message = ErMsg;
            }
        }

        /// <summary>
        /// Hands a request that carries a ShareDataOperatorParam to the content library or to the project's
        /// fields, with the caller's mode named as CL_ShareDataManager switches: FieldManager's own names,
        /// and Delete, which deletes the category or the item the parameter holds. The caller keeps its mode.
        /// </summary>
        private static bool ShareDataRequest(ContentLibraryService Service, ref ActionStruct Action)
        {
            // Both services accept only a ShareDataOperatorParam; any other parameter fails
            // without calling them.
            ShareDataOperatorParam Param = Action.ParameterData as ShareDataOperatorParam;
            if (Service == null || Param == null)
            {
                return false;
            }
            // Saved so that the caller's mode can be put back after the call.
            ShareDataOperatorMode CallerMode = Param.OperateMode;
            // Modes not listed here, such as Rename and InsertXMLData, pass unchanged.
            switch (CallerMode)
            {
                case ShareDataOperatorMode.ItemCopy: Param.OperateMode = ShareDataOperatorMode.RefAddItem; break;
                case ShareDataOperatorMode.RefuseItemCopy: Param.OperateMode = ShareDataOperatorMode.AddItem; break;
                case ShareDataOperatorMode.ItemDelete: Param.OperateMode = ShareDataOperatorMode.DeleteItem; break;
                case ShareDataOperatorMode.CategoryCopy: Param.OperateMode = ShareDataOperatorMode.AddNode; break;
                case ShareDataOperatorMode.CategoryCut: Param.OperateMode = ShareDataOperatorMode.RefAddNode; break;
                case ShareDataOperatorMode.CategoryDelete: Param.OperateMode = ShareDataOperatorMode.DeleteNode; break;
                case ShareDataOperatorMode.Delete:
                    // With CurrentCategory set, Delete becomes DeleteNode; otherwise, for example
                    // for a selected item with no category, it becomes DeleteItem.
                    Param.OperateMode = Param.CurrentCategory != null ? ShareDataOperatorMode.DeleteNode : ShareDataOperatorMode.DeleteItem;
                    break;
            }
            // The service reads the mapped mode from the same Param object that
            // Action.ParameterData holds.
            bool IsOk = Service.CL_ShareDataManager(ref Action);
            // The caller's mode is restored, so a caller reading Param.OperateMode afterwards sees
            // its own mode.
            Param.OperateMode = CallerMode;
            return IsOk;
        }

        /// <summary>
        /// The provider members of ServiceClass do nothing here; requests enter only through
        /// ParseService(ref ActionStruct).
        /// </summary>
        public override object GetProviderInfo()
        {
            return null;
        }

        public override bool ConnectProvider()
        {
            return false;
        }

        public override object GetServiceList()
        {
            return null;
        }

        public override void RequestService()
        {
        }

        /// <summary>
        /// The parameterless overload does nothing; only ParseService(ref ActionStruct) dispatches
        /// requests.
        /// </summary>
        public override void ParseService()
        {
        }
    }
}
