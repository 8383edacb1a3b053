/*
 * Holds the user-facing texts for message boxes, titles, tooltips and default names as public
 * static string fields of one class. Each field is filled by passing a fixed key to
 * GetLocalStr.RetrieveLocalizedString. No method runs when a text is used: the lookups happen
 * once, during type initialization, in the order the fields are written, and callers then read the
 * stored strings. The fields share no state with one another. The #region blocks only group the
 * fields for the editor and change nothing at run time.
 */
namespace DataStruct.Strings
{
    /// <summary>
    /// Because the class is static, it cannot be instantiated and is used only through its fields.
    /// It has no static constructor, so the runtime may run all field initializers at any point
    /// before the first field is touched, but never later. Reading any one field, such as WarnMsg,
    /// runs every lookup in the class, not just its own.
    /// </summary>
    public static class MsgBoxStr
    {
        #region 主窗口对话框信息
        /// <summary>
        /// Initializers run from top to bottom, so this is the first lookup made. Even if the type
        /// is first reached through TheSameExcelHasOpened at the end, this call runs first, and
        /// every field down the file is filled before that read returns.
        /// </summary>
        public static string PleaseInputProInfoMsg = GetLocalStr.RetrieveLocalizedString("PleaseInputProInfoMsg");
        /// <summary>
        /// The string literal, not the field name, picks the resource entry. Renaming
        /// ProjectEixstsMsg leaves the lookup unchanged, while editing the literal makes it read a
        /// different entry, so the literal must keep the spelling used in the resources.
        /// </summary>
        public static string ProjectEixstsMsg = GetLocalStr.RetrieveLocalizedString("ProjectEixstsMsg");
        /// <summary>
        /// Each field stores whatever RetrieveLocalizedString returned, including null. This class
        /// adds no fallback and never checks the result, so what a missing key yields depends
        /// entirely on that method.
        /// </summary>
        public static string MsgBackUpFolderExists = GetLocalStr.RetrieveLocalizedString("MsgBackUpFolderExists");
        public static string ExportFilesMsg = GetLocalStr.RetrieveLocalizedString("ExportFilesMsg");
        /// <summary>
        /// FileExistsProMsg and FileExistsMsg further down read two different keys. Editing the
        /// text behind one leaves the other as it was, so callers must pick the field whose entry
        /// holds the wording they need.
        /// </summary>
        public static string FileExistsProMsg = GetLocalStr.RetrieveLocalizedString("FileExistsProMsg");
        /// <summary>
        /// If any lookup throws during initialization, the runtime wraps it in a
        /// TypeInitializationException and the class stays unusable for the rest of the process.
        /// Every later read of any field here, not only this one, throws again.
        /// </summary>
        public static string MustIntNumberMsg = GetLocalStr.RetrieveLocalizedString("MustIntNumberMsg");
        /// <summary>
        /// Only text is held here; this class runs no numeric check, so the bound the message
        /// describes has to be enforced by the code that shows it.
        /// </summary>
        public static string NotLargerThan9Msg = GetLocalStr.RetrieveLocalizedString("NotLargerThan9Msg");
        public static string DstFolderNotNullMsg = GetLocalStr.RetrieveLocalizedString("DstFolderNotNullMsg");
        public static string FileNameCanNotNullMsg = GetLocalStr.RetrieveLocalizedString("FileNameCanNotNullMsg");
        public static string ItemExistsMsg = GetLocalStr.RetrieveLocalizedString("ItemExistsMsg");
        public static string CopyItemExistsMsg = GetLocalStr.RetrieveLocalizedString("CopyItemExistsMsg");
           /// <summary>
           /// The fields are static but not readonly, so any code may assign a new string. There is
           /// a single copy per field, so that assignment is seen by every later reader in the
           /// process.
           /// </summary>
           public static  string ReStoreBeforeClose = GetLocalStr.RetrieveLocalizedString("ReStoreBeforeClose");
          /// <summary>
          /// A value is fixed when initialization runs. If the user interface language changes
          /// afterwards, these fields keep the earlier text unless code assigns them again.
          /// </summary>
          public static string SelectOptionAddFileToProMsg = GetLocalStr.RetrieveLocalizedString("SelectOptionAddFileToProMsg");
        public static string MustInputDocNumberMsg = GetLocalStr.RetrieveLocalizedString("MustInputDocNumberMsg");
        public static string FunctionNotImpleMsg = GetLocalStr.RetrieveLocalizedString("FunctionNotImpleMsg");
        /// <summary>
        /// FilesHaveExportedMsg, ProjectHaveExportedMsg and FileHaveExportedMsg in a later group
        /// are three separate keys, each looked up and stored on its own.
        /// </summary>
        public static string FilesHaveExportedMsg = GetLocalStr.RetrieveLocalizedString("FilesHaveExportedMsg");
        public static string ProjectHaveExportedMsg = GetLocalStr.RetrieveLocalizedString("ProjectHaveExportedMsg");
        public static string SuperToolTipHeadTextMsg = GetLocalStr.RetrieveLocalizedString("SuperToolTipHeadTextMsg");
        public static string RepeatNameInSameLevelMsg = GetLocalStr.RetrieveLocalizedString("RepeatNameInSameLevelMsg");
        /// <summary>
        /// The update-related texts from here down to UpgradeWrongMsg are independent entries, and
        /// none is built from another. No initializer reads another field, so reordering these
        /// lines changes only the order of the lookups.
        /// </summary>
        public static string CurVerIsLatesMsg = GetLocalStr.RetrieveLocalizedString("CurVerIsLatesMsg");
        public static string UpgradeSucceedMsg = GetLocalStr.RetrieveLocalizedString("UpgradeSucceedMsg");
        public static string UpdatesAvailableMsg = GetLocalStr.RetrieveLocalizedString("UpdatesAvailableMsg");
        public static string UpdatesInstallMsg = GetLocalStr.RetrieveLocalizedString("UpdatesInstallMsg");
        public static string UpgradeWrongMsg = GetLocalStr.RetrieveLocalizedString("UpgradeWrongMsg");
        #endregion

        #region MessageBoxEx窗口消息
        /// <summary>
        /// The runtime runs type initialization once, even if several threads reach the class
        /// together. The other threads wait until that single pass finishes.
        /// </summary>
        public static string MessageBoxExInfo = GetLocalStr.RetrieveLocalizedString("MessageBoxExInfo");
        public static string FileCanNotOver = GetLocalStr.RetrieveLocalizedString("FileCanNotOver");
        public static string ProjectUsing = GetLocalStr.RetrieveLocalizedString("ProjectUsing");
        public static string CannotDragInfo = GetLocalStr.RetrieveLocalizedString("CannotDragInfo");
        public static string UpdateInfo = GetLocalStr.RetrieveLocalizedString("UpdateInfo");
        public static string RenameDocInfo = GetLocalStr.RetrieveLocalizedString("RenameDocInfo");
        public static string NewProCloseProMsg = GetLocalStr.RetrieveLocalizedString("NewProCloseProMsg");
        /// <summary>
        /// NewProCloseProMsg2 reads its own key rather than being derived from NewProCloseProMsg,
        /// so the two texts are edited separately in the resources.
        /// </summary>
        public static string NewProCloseProMsg2 = GetLocalStr.RetrieveLocalizedString("NewProCloseProMsg2");
        #endregion

        #region DynamicDataSets错误消息
        /// <summary>
        /// Names with a leading underscore and prefix are used exactly as written, both as field
        /// names and inside the key literal, underscore included.
        /// </summary>
        public static string _DD_Error_HasNotSelectRow = GetLocalStr.RetrieveLocalizedString("_DD_Error_HasNotSelectRow");
        public static string _DD_Error_HasNotCreateFolder = GetLocalStr.RetrieveLocalizedString("_DD_Error_HasNotCreateFolder");
        public static string _DD_Error_HasNotSelectTextInContainer = GetLocalStr.RetrieveLocalizedString("_DD_Error_HasNotSelectTextInContainer");
        public static string _DD_Error_CannotGetSelectContentFormContainer = GetLocalStr.RetrieveLocalizedString("_DD_Error_CannotGetSelectContentFormContainer");
        /// <summary>
        /// Warnings, questions and errors in this group differ only by key. The class attaches no
        /// severity, icon or button choice, so the code that displays each string decides how it
        /// appears.
        /// </summary>
        public static string _DD_Warning_ContentOutOfRange = GetLocalStr.RetrieveLocalizedString("_DD_Warning_ContentOutOfRange");
        public static string _DD_Question_DeleteAllDynamicDataInContainer = GetLocalStr.RetrieveLocalizedString("_DD_Question_DeleteAllDynamicDataInContainer");
        public static string _DD_Error_DeleteAllDynamicDataInContainer = GetLocalStr.RetrieveLocalizedString("_DD_Error_DeleteAllDynamicDataInContainer");
        public static string _DD_Error_RenameNullFolderName = GetLocalStr.RetrieveLocalizedString("_DD_Error_RenameNullFolderName");
        public static string _DD_Error_NewWithoutPrj = GetLocalStr.RetrieveLocalizedString("_DD_Error_NewWithoutPrj");
        public static string _DD_Error_InsertDataFromOfficeFailed = GetLocalStr.RetrieveLocalizedString("_DD_Error_InsertDataFromOfficeFailed");
        public static string _DD_Error_InsertDataToDocumentFailed = GetLocalStr.RetrieveLocalizedString("_DD_Error_InsertDataToDocumentFailed");
        public static string _DD_Error_InsertDataToPPTFailed = GetLocalStr.RetrieveLocalizedString("_DD_Error_InsertDataToPPTFailed");
        public static string _DD_Error_GblUpdateFailed = GetLocalStr.RetrieveLocalizedString("_DD_Error_GblUpdateFailed");
        public static string _DD_Error_TransferDataFailed = GetLocalStr.RetrieveLocalizedString("_DD_Error_TransferDataFailed");
        public static string _DD_Error_CreateWordMLFileNameFailed = GetLocalStr.RetrieveLocalizedString("_DD_Error_CreateWordMLFileNameFailed");
        public static string _DD_Error_UpdateContentParameterError = GetLocalStr.RetrieveLocalizedString("_DD_Error_UpdateContentParameterError");
        /// <summary>
        /// Every field uses the same call pattern. Adding a message means adding one field with its
        /// key literal, which also adds one more lookup to the single initialization pass, whether
        /// or not that text is ever shown.
        /// </summary>
        public static string _DD_Error_SaveContentToXmlError = GetLocalStr.RetrieveLocalizedString("_DD_Error_SaveContentToXmlError");
        #endregion

        #region ContentLibrary错误消息
        /*====================================错误信息===============================*/
        public static string _CL_Error_LoadLibraryTree = GetLocalStr.RetrieveLocalizedString("_CL_Error_LoadLibraryTree");
        /*====================================提示警告信息===============================*/
        public static string _CL_Warning_AddCategoryToItemNode = GetLocalStr.RetrieveLocalizedString("_CL_Warning_AddCategoryToItemNode");
        /// <summary>
        /// _CL_Warning_AddItemToItemNode and _FM_Warning_AddItemToItemNode further down share a
        /// suffix but not a key, so each resolves to its own resource entry.
        /// </summary>
        public static string _CL_Warning_AddItemToItemNode = GetLocalStr.RetrieveLocalizedString("_CL_Warning_AddItemToItemNode");
        public static string _CL_Warning_PasteRepeatName = GetLocalStr.RetrieveLocalizedString("_CL_Warning_PasteRepeatName");
        public static string _CL_Warning_RenameRepeatName = GetLocalStr.RetrieveLocalizedString("_CL_Warning_RenameRepeatName");
        public static string _CL_Warning_DragToItemNode = GetLocalStr.RetrieveLocalizedString("_CL_Warning_DragToItemNode");
        public static string _CL_Error_EditFailed = GetLocalStr.RetrieveLocalizedString("_CL_Error_EditFailed");
        public static string _CL_Warning_KeyWordNull = GetLocalStr.RetrieveLocalizedString("_CL_Warning_KeyWordNull");
        public static string _CL_Warning_DestinationFolderNull = GetLocalStr.RetrieveLocalizedString("_CL_Warning_DestinationFolderNull");
        public static string _CL_Error_AddSummaryFailed = GetLocalStr.RetrieveLocalizedString("_CL_Error_AddSummaryFailed");
        public static string _CL_Warning_AddSummary = GetLocalStr.RetrieveLocalizedString("_CL_Warning_AddSummary");
        public static string _CL_Warning_InputItemName = GetLocalStr.RetrieveLocalizedString("_CL_Warning_InputItemName");
        public static string _CL_ThePathMsg = GetLocalStr.RetrieveLocalizedString("_CL_ThePathMsg");
             /// <summary>
             /// This _FM_ field sits among _CL_ fields; neither the region nor the prefix affects
             /// the lookup, only the key literal does.
             /// </summary>
             public static string _FM_ThePathMsg = GetLocalStr.RetrieveLocalizedString("_FM_ThePathMsg");
        public static string _CL_HaveSameNameLibMsg = GetLocalStr.RetrieveLocalizedString("_CL_HaveSameNameLibMsg");
        public static string _CL_Warning_CannotCopy = GetLocalStr.RetrieveLocalizedString("_CL_Warning_CannotCopy");
        public static string _CL_Warning_CannotDrag = GetLocalStr.RetrieveLocalizedString("_CL_Warning_CannotDrag");
        public static string _CL_Warning_DestinationFolderSameResourceFolder = GetLocalStr.RetrieveLocalizedString("_CL_Warning_DestinationFolderSameResourceFolder");
        public static string _CL_Warning_DragRepeatItemName = GetLocalStr.RetrieveLocalizedString("_CL_Warning_DragRepeatItemName");
        public static string _CL_Warning_FolderDragToItem = GetLocalStr.RetrieveLocalizedString("_CL_Warning_FolderDragToItem");
        public static string _FM_Warning_DragRepeatFieldName = GetLocalStr.RetrieveLocalizedString("_FM_Warning_DragRepeatFieldName");
        public static string _CL_Warning_DragRepeatFolderName = GetLocalStr.RetrieveLocalizedString("_CL_Warning_DragRepeatFolderName");
        public static string _FM_Warning_DragToRoot = GetLocalStr.RetrieveLocalizedString("_FM_Warning_DragToRoot");
        public static string _FM_Warning_FolderDragToRoot = GetLocalStr.RetrieveLocalizedString("_FM_Warning_FolderDragToRoot");
        public static string _FM_Warning_DragToFolder = GetLocalStr.RetrieveLocalizedString("_FM_Warning_DragToFolder");
        public static string _FM_Warning_FolderDragToField = GetLocalStr.RetrieveLocalizedString("_FM_Warning_FolderDragToField");
        public static string _FM_Warning_FieldDragToField = GetLocalStr.RetrieveLocalizedString("_FM_Warning_FieldDragToField");
        /// <summary>
        /// This field holds only text; the class keeps no limit value and enforces no count itself.
        /// </summary>
        public static string _FM_Error_FolderLimit = GetLocalStr.RetrieveLocalizedString("_FM_Error_FolderLimit");
        #endregion

        #region PPTReuse
        /// <summary>
        /// The fields under this region carry the same prefixes as fields in other regions. Regions
        /// exist only in the editor, so grouping a field here changes nothing about when or how it
        /// is looked up.
        /// </summary>
        public static string _DD_Error_OpenNewRow = GetLocalStr.RetrieveLocalizedString("_DD_Error_OpenNewRow");
        public static string _DD_Error_GetContentFailed = GetLocalStr.RetrieveLocalizedString("_DD_Error_GetContentFailed");
        public static string _DD_Error_SaveAsFileFailed = GetLocalStr.RetrieveLocalizedString("_DD_Error_SaveAsFileFailed");
        public static string _CL_Error_Low2HeighOfficeVersion = GetLocalStr.RetrieveLocalizedString("_CL_Error_Low2HeighOfficeVersion");
        #endregion
        #region 默认信息
        /// <summary>
        /// 内容为活的信息
        /// </summary>
        public static string _DD_DefaultFieldContent = GetLocalStr.RetrieveLocalizedString("_DD_DefaultFieldContent");
        #endregion
        #region ProjeceExplorer
        /// <summary>
        /// From here the names drop the underscore prefix. In this group each key literal still
        /// matches its field name exactly.
        /// </summary>
        public static string AskForSaveFileMsg = GetLocalStr.RetrieveLocalizedString("AskForSaveFileMsg");
        public static string FileHaveExportedMsg = GetLocalStr.RetrieveLocalizedString("FileHaveExportedMsg");
        public static string ProjectNameIsNull = GetLocalStr.RetrieveLocalizedString("ProjectNameIsNull");
        /// <summary>
        /// ProjectNameIsToLong here and MsgProjectNameTooLong in a later group read different keys.
        /// Changing the wording behind one does not change the other, and neither holds a length
        /// limit.
        /// </summary>
        public static string ProjectNameIsToLong = GetLocalStr.RetrieveLocalizedString("ProjectNameIsToLong");
        public static string FileNameIsNull = GetLocalStr.RetrieveLocalizedString("FileNameIsNull");
        public static string OpenNonProFileTitle = GetLocalStr.RetrieveLocalizedString("OpenNonProFileTitle");
        public static string ProjectCannotRename = GetLocalStr.RetrieveLocalizedString("ProjectCannotRename");
        public static string FileNameIsToLong = GetLocalStr.RetrieveLocalizedString("FileNameIsToLong");
        public static string FileHasBeenAddToProject = GetLocalStr.RetrieveLocalizedString("FileHasBeenAddToProject");
        public static string PowerPointIsRunning = GetLocalStr.RetrieveLocalizedString("PowerPointIsRunning");
        public static string NoFileExport = GetLocalStr.RetrieveLocalizedString("NoFileExport");
        public static string FileCanNotBeCut = GetLocalStr.RetrieveLocalizedString("FileCanNotBeCut");
        public static string ProjectNameExists = GetLocalStr.RetrieveLocalizedString("ProjectNameExists");
        /// <summary>
        /// FileNameExists here and FileNameExistsMsg later look up "FileNameExists" and
        /// "FileNameExistsMsg" respectively: two separate entries, even though the names differ
        /// only by a suffix.
        /// </summary>
        public static string FileNameExists = GetLocalStr.RetrieveLocalizedString("FileNameExists");
        public static string NonProjectDoc = GetLocalStr.RetrieveLocalizedString("NonProjectDoc");
        public static string PreViewDoc = GetLocalStr.RetrieveLocalizedString("PreViewDoc");
        public static string FileCouldNotExport = GetLocalStr.RetrieveLocalizedString("FileCouldNotExport");
        /// <summary>
        /// The texts about Office being installed or matching a version are only strings; nothing
        /// in this class detects which Office version is present.
        /// </summary>
        public static string MicrosoftOfficeDoNotInstalled = GetLocalStr.RetrieveLocalizedString("MicrosoftOfficeDoNotInstalled");
        public static string CloseProjectBeforeRestore = GetLocalStr.RetrieveLocalizedString("CloseProjectBeforeRestore");
        public static string CouldNotFindTheSourceFile = GetLocalStr.RetrieveLocalizedString("CouldNotFindTheSourceFile");
        public static string PPTPreViewing = GetLocalStr.RetrieveLocalizedString("PPTPreViewing");
        public static string ExcelPreViewing = GetLocalStr.RetrieveLocalizedString("ExcelPreViewing");
        public static string ClosePreViewRequst = GetLocalStr.RetrieveLocalizedString("ClosePreViewRequst");
        public static string CanNotImportSelfFile = GetLocalStr.RetrieveLocalizedString("CanNotImportSelfFile");
        public static string CanNotImportSelFiles = GetLocalStr.RetrieveLocalizedString("CanNotImportSelFiles");
        public static string CannotCopyFile = GetLocalStr.RetrieveLocalizedString("CannotCopyFile");
        public static string CannotMoveFile = GetLocalStr.RetrieveLocalizedString("CannotMoveFile");
        public static string OfficeVersionNotSurport = GetLocalStr.RetrieveLocalizedString("OfficeVersionNotSurport");
        public static string OfficeVersionCanConvert = GetLocalStr.RetrieveLocalizedString("OfficeVersionCanConvert");
        public static string OfficeVersionisHigher = GetLocalStr.RetrieveLocalizedString("OfficeVersionisHigher");
        public static string MoveFileConfirmation = GetLocalStr.RetrieveLocalizedString("MoveFileConfirmation");
        public static string DocMovedCopiedDelDeniedMsg = GetLocalStr.RetrieveLocalizedString("DocMovedCopiedDelDeniedMsg");
        public static string OfficeVersionIsOlder = GetLocalStr.RetrieveLocalizedString("OfficeVersionIsOlder");
        public static string OfficeVersionIsNotMatching = GetLocalStr.RetrieveLocalizedString("OfficeVersionIsNotMatching");
        public static string AskForConvertMsg = GetLocalStr.RetrieveLocalizedString("AskForConvertMsg");
        /// <summary>
        /// AskForConvertMsg1 is its own key, not text appended to AskForConvertMsg at run time, so
        /// the two strings are stored and edited independently.
        /// </summary>
        public static string AskForConvertMsg1 = GetLocalStr.RetrieveLocalizedString("AskForConvertMsg1");
        public static string OfficeCouldNotDisplay = GetLocalStr.RetrieveLocalizedString("OfficeCouldNotDisplay");
        public static string DataBeingEdit = GetLocalStr.RetrieveLocalizedString("DataBeingEdit");
        #endregion

        #region 错误

        /// <summary>
        /// This region holds warnings, errors, labels and tooltip texts alike. Its label does not
        /// restrict what may be placed in it, and its fields initialize in the same single pass as
        /// the rest.
        /// </summary>
        public static string _CL_Warning_NodeNameNull = GetLocalStr.RetrieveLocalizedString("_CL_Warning_NodeNameNull");
        public static string _CL_Warning_FolderNameNull = GetLocalStr.RetrieveLocalizedString("_CL_Warning_FolderNameNull");
        public static string _CL_Warning_ItemNameNull = GetLocalStr.RetrieveLocalizedString("_CL_Warning_ItemNameNull");
        public static string _CL_Error_ItemNameTooLong = GetLocalStr.RetrieveLocalizedString("_CL_Error_ItemNameTooLong");
        /// <summary>
        /// No set of forbidden characters is kept here. This field and the search variant below are
        /// only texts, so the characters they describe are decided by the code that checks input.
        /// </summary>
        public static string _CL_Error_ForbidCharacters = GetLocalStr.RetrieveLocalizedString("_CL_Error_ForbidCharacters");
         public static string _CL_Error_SearchForbidCharacters = GetLocalStr.RetrieveLocalizedString("_CL_Error_SearchForbidCharacters");
        public static string _CL_Error_FolderNameTooLong = GetLocalStr.RetrieveLocalizedString("_CL_Error_FolderNameTooLong");
        public static string _CL_Error_ExcelNonFieldSelected = GetLocalStr.RetrieveLocalizedString("_CL_Error_ExcelNonFieldSelected");
        public static string _CL_Warning_SearchNullResult = GetLocalStr.RetrieveLocalizedString("_CL_Warning_SearchNullResult");
        public static string _CL_Warning_SearchCompleted = GetLocalStr.RetrieveLocalizedString("_CL_Warning_SearchCompleted");

        /// <summary>
        /// Fields with a Msg prefix, such as MsgRestoreDataActionForm, follow the same rule as the
        /// others: the literal is the key, and the prefix means nothing to the lookup.
        /// </summary>
        public static string MsgRestoreDataActionForm = GetLocalStr.RetrieveLocalizedString("MsgRestoreDataActionForm");
        public static string MsgProjectNameTooLong = GetLocalStr.RetrieveLocalizedString("MsgProjectNameTooLong");
        public static string MsgNotNetWorkFlder = GetLocalStr.RetrieveLocalizedString("MsgNotNetWorkFlder");
        public static string _CL_ItemNameExists = GetLocalStr.RetrieveLocalizedString("_CL_ItemNameExists");
        public static string _CL_CreateDirectoy = GetLocalStr.RetrieveLocalizedString("_CL_CreateDirectoy");
        public static string _CL_NoDirectoy = GetLocalStr.RetrieveLocalizedString("_CL_NoDirectoy");
        public static string _CL_DeleteFolder = GetLocalStr.RetrieveLocalizedString("_CL_DeleteFolder");
        public static string _CL_DeleteItem = GetLocalStr.RetrieveLocalizedString("_CL_DeleteItem");
        public static string Failed_AddRefData = GetLocalStr.RetrieveLocalizedString("Failed_AddRefData");
        public static string Null_OriginalNode = GetLocalStr.RetrieveLocalizedString("Null_OriginalNode");
        public static string CloseItemEditorForm = GetLocalStr.RetrieveLocalizedString("CloseItemEditorForm");
        public static string CloseFieldEditorForm = GetLocalStr.RetrieveLocalizedString("CloseFieldEditorForm");

        /// <summary>
        /// SelectedContentNull names a condition but holds only its message; no check for null
        /// content happens in this class.
        /// </summary>
        public static string SelectedContentNull = GetLocalStr.RetrieveLocalizedString("SelectedContentNull");
        public static string _CL_Warning_ItemHasEdited = GetLocalStr.RetrieveLocalizedString("_CL_Warning_ItemHasEdited");
        public static string _FM_GoToEdit = GetLocalStr.RetrieveLocalizedString("_FM_GoToEdit");
        public static string _CL_GoToEdit = GetLocalStr.RetrieveLocalizedString("_CL_GoToEdit");
        public static string _PR_DeleteFieldTitle = GetLocalStr.RetrieveLocalizedString("_PR_DeleteFieldTitle");
        public static string _PR_RemoveMarksTitle = GetLocalStr.RetrieveLocalizedString("_PR_RemoveMarksTitle");
        public static string _PR_RenameFolderAndFileFailed = GetLocalStr.RetrieveLocalizedString("_PR_RenameFolderAndFileFailed");
        public static string _PR_DeleteFieldFoot = GetLocalStr.RetrieveLocalizedString("_PR_DeleteFieldFoot");
        public static string _PR_DeleteFieldBody = GetLocalStr.RetrieveLocalizedString("_PR_DeleteFieldBody");
        public static string _PR_RemoveMarksBody = GetLocalStr.RetrieveLocalizedString("_PR_RemoveMarksBody");
        public static string _PR_FileNameIsNull = GetLocalStr.RetrieveLocalizedString("_PR_FileNameIsNull");
          public static string _PR_FileMissing = GetLocalStr.RetrieveLocalizedString("_PR_FileMissing");
        public static string _PR_SelectedShapeOrTable = GetLocalStr.RetrieveLocalizedString("_PR_SelectedShapeOrTable");
        /// <summary>
        /// The length-related texts for author, field and comment names hold no maximum values;
        /// each is one looked-up string.
        /// </summary>
        public static string _CL_Error_AuthorNameTooLong = GetLocalStr.RetrieveLocalizedString("_CL_Error_AuthorNameTooLong");
        public static string _CL_Error_fieldNameTooLong = GetLocalStr.RetrieveLocalizedString("_CL_Error_fieldNameTooLong");
        public static string _Node_CommentsTooLong = GetLocalStr.RetrieveLocalizedString("_Node_CommentsTooLong");
        public static string _Error_DeleteItemFromHardDisk = GetLocalStr.RetrieveLocalizedString("_Error_DeleteItemFromHardDisk");
        public static string _Error_DeleteFieldFromhardDisk = GetLocalStr.RetrieveLocalizedString("_Error_DeleteFieldFromhardDisk");
        public static string _Warning_RemoveItemFromDisk = GetLocalStr.RetrieveLocalizedString("_Warning_RemoveItemFromDisk");
        public static string _Warning_RemoveFieldFromDisk = GetLocalStr.RetrieveLocalizedString("_Warning_RemoveFieldFromDisk");
        public static string _PR_CreateXMLFile_InAppLayerFailed = GetLocalStr.RetrieveLocalizedString("_PR_CreateXMLFile_InAppLayerFailed");
        public static string _PR_AddItem2XMLLayerFailed = GetLocalStr.RetrieveLocalizedString("_PR_AddItem2XMLLayerFailed");
        /// <summary>
        /// Tooltip titles and bodies are separate keys, so a tooltip that shows both needs two
        /// fields. They are not split out of one combined string.
        /// </summary>
        public static string _PR_SupTooltip_NewFoderTitle = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_NewFoderTitle");
        public static string _PR_SupTooltip_Insert2DocTitle = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_Insert2DocTitle");
        public static string _PR_SupTooltip_Insert2FoderTitle = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_Insert2FoderTitle");
        public static string _PR_SupTooltip_DataNewFoderBody = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_DataNewFoderBody");
        public static string _PR_SupTooltip_LibraryNewFoderBody = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_LibraryNewFoderBody");
        public static string _PR_SupTooltip_DataInsert2DocBody = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_DataInsert2DocBody");
        public static string _PR_SupTooltip_DataInsert2FoderBody = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_DataInsert2FoderBody");
        public static string _PR_SupTooltip_LibraryInsert2DocBody = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_LibraryInsert2DocBody");
        public static string _PR_SupTooltip_LibraryInsert2FoderBody = GetLocalStr.RetrieveLocalizedString("_PR_SupTooltip_LibraryInsert2FoderBody");
        public static string _PR_Convert2StaticSelect = GetLocalStr.RetrieveLocalizedString("_PR_Convert2StaticSelect");
        public static string _PR_VersionLow2HighTxt = GetLocalStr.RetrieveLocalizedString("_PR_VersionLow2HighTxt");
        public static string _PR_VersionHigh2LowTxt = GetLocalStr.RetrieveLocalizedString("_PR_VersionHigh2LowTxt");
        public static string _PR_ClearHighVersionItemsSuccessfully = GetLocalStr.RetrieveLocalizedString("_PR_ClearHighVersionItemsSuccessfully");
        public static string _PR_ClearHighVersionItemsFailed = GetLocalStr.RetrieveLocalizedString("_PR_ClearHighVersionItemsFailed");
        public static string _PR_UpgradeCancelMsg = GetLocalStr.RetrieveLocalizedString("_PR_UpgradeCancelMsg");
        public static string _PR_UpgradeSuccessFullyMsg = GetLocalStr.RetrieveLocalizedString("_PR_UpgradeSuccessFullyMsg");
        public static string _PR_UpgradeFailedMsg = GetLocalStr.RetrieveLocalizedString("_PR_UpgradeFailedMsg");
        /// <summary>
        /// _PR_CheckBoxText and _PR_RemindCheckBox look up different keys, so each check box label
        /// comes from whichever field the caller reads.
        /// </summary>
        public static string _PR_CheckBoxText = GetLocalStr.RetrieveLocalizedString("_PR_CheckBoxText");
        public static string _PR_UpgradeTitle = GetLocalStr.RetrieveLocalizedString("_PR_UpgradeTitle");
        public static string _PR_RemindBody = GetLocalStr.RetrieveLocalizedString("_PR_RemindBody");
        public static string _PR_RemindCheckBox = GetLocalStr.RetrieveLocalizedString("_PR_RemindCheckBox");
        public static string _CL_RestoreHigh2Low = GetLocalStr.RetrieveLocalizedString("_CL_RestoreHigh2Low");
        public static string _CL_RestoreLow2High = GetLocalStr.RetrieveLocalizedString("_CL_RestoreLow2High");
        public static string _PR_Insert2TreeNoneOperationMsg = GetLocalStr.RetrieveLocalizedString("_PR_Insert2TreeNoneOperationMsg");
        /// <summary>
        /// The new-folder, new-item and new-field texts are plain strings; this class adds no
        /// counter or suffix to make names unique.
        /// </summary>
        public static string _CL_NewFolderTxt = GetLocalStr.RetrieveLocalizedString("_CL_NewFolderTxt");
        public static string _CL_NewItemTxt = GetLocalStr.RetrieveLocalizedString("_CL_NewItemTxt");
        public static string _CL_NewFieldTxt = GetLocalStr.RetrieveLocalizedString("_CL_NewFieldTxt");
        public static string _CL_AboutCLTxt = GetLocalStr.RetrieveLocalizedString("_CL_AboutCLTxt");
        public static string _FM_AboutFMTxt = GetLocalStr.RetrieveLocalizedString("_FM_AboutFMTxt");
        public static string _CL_RootNodeTxt = GetLocalStr.RetrieveLocalizedString("_CL_RootNodeTxt");
        public static string _FM_RootNodeTxt = GetLocalStr.RetrieveLocalizedString("_FM_RootNodeTxt");
        public static string _PR_DataFields = GetLocalStr.RetrieveLocalizedString("_PR_DataFields");
        public static string _PR_DatagvTextBoxName = GetLocalStr.RetrieveLocalizedString("_PR_DatagvTextBoxName");
        public static string _PR_DatagvTextBoxDataValue = GetLocalStr.RetrieveLocalizedString("_PR_DatagvTextBoxDataValue");
        public static string _PR_NavBarShowMoreButtons = GetLocalStr.RetrieveLocalizedString("_PR_NavBarShowMoreButtons");
        public static string _PR_NavBarShowFewerButtons = GetLocalStr.RetrieveLocalizedString("_PR_NavBarShowFewerButtons");
        public static string _PR_NavBarOptions = GetLocalStr.RetrieveLocalizedString("_PR_NavBarOptions");
        public static string _PR_SubmitDataStr = GetLocalStr.RetrieveLocalizedString("_PR_SubmitDataStr");
        public static string _FM_Error_LoadFieldmanagerTree = GetLocalStr.RetrieveLocalizedString("_FM_Error_LoadFieldmanagerTree");
        public static string _FM_Warning_AddCategoryToItemNode = GetLocalStr.RetrieveLocalizedString("_FM_Warning_AddCategoryToItemNode");
        public static string _FM_Warning_AddItemToItemNode = GetLocalStr.RetrieveLocalizedString("_FM_Warning_AddItemToItemNode");
        public static string _FM_Warning_AddRepeatItemNameInOneCategory = GetLocalStr.RetrieveLocalizedString("_FM_Warning_AddRepeatItemNameInOneCategory");
        public static string _FM_Warning_InputItemName = GetLocalStr.RetrieveLocalizedString("_FM_Warning_InputItemName");
        public static string _FM_Error_ItemNameTooLong = GetLocalStr.RetrieveLocalizedString("_FM_Error_ItemNameTooLong");
        public static string _FM_Warning_FieldNameNull = GetLocalStr.RetrieveLocalizedString("_FM_Warning_FieldNameNull");

        public static string CanNotChangeFileType = GetLocalStr.RetrieveLocalizedString("CanNotChangeFileType");
   

        /// <summary>
        /// FinishMsg, DoNothingMsg and OperationSucceedMsg are independent entries. This class
        /// never chooses among them; it only holds the strings.
        /// </summary>
        public static string FinishMsg = GetLocalStr.RetrieveLocalizedString("FinishMsg");
          public static   string DoNothingMsg = GetLocalStr.RetrieveLocalizedString("DoNothingMsg");
        public static string OperationSucceedMsg = GetLocalStr.RetrieveLocalizedString("OperationSucceedMsg");
        public static string InstallOfficeVersion = GetLocalStr.RetrieveLocalizedString("InstallOfficeVersion");
        public static string OfficeNotSupportProject = GetLocalStr.RetrieveLocalizedString("OfficeNotSupportProject");
        public static string ProjectExplorerHasStartMsg = GetLocalStr.RetrieveLocalizedString("ProjectExplorerHasStartMsg");
        public static string PowerReuseHasStartMsg = GetLocalStr.RetrieveLocalizedString("PowerReuseHasStartMsg");
        public static string AskForCreateFolderMsg = GetLocalStr.RetrieveLocalizedString("AskForCreateFolderMsg");
        public static string AskForSaveCurProjectMsg = GetLocalStr.RetrieveLocalizedString("AskForSaveCurProjectMsg");
        public static string AskForSaveStartMsg = GetLocalStr.RetrieveLocalizedString("AskForSaveStartMsg");
        public static string AskForDeleteProMsg = GetLocalStr.RetrieveLocalizedString("AskForDeleteProMsg");
        public static string AskForDeleteFileMsg = GetLocalStr.RetrieveLocalizedString("AskForDeleteFileMsg");
        public static string LoadFailMsg = GetLocalStr.RetrieveLocalizedString("LoadFailMsg");
        public static string ExportFailMsg = GetLocalStr.RetrieveLocalizedString("ExportFailMsg");
        public static string OpenFailMsg = GetLocalStr.RetrieveLocalizedString("OpenFailMsg");
        public static string OperationFailMsg = GetLocalStr.RetrieveLocalizedString("OperationFailMsg");
        public static string InitFailMsg = GetLocalStr.RetrieveLocalizedString("InitFailMsg");
        public static string CloseFileFailMsg = GetLocalStr.RetrieveLocalizedString("CloseFileFailMsg");
        public static string SthWrongInContainerMsg = GetLocalStr.RetrieveLocalizedString("SthWrongInContainerMsg");
        public static string ActivationFailMsg = GetLocalStr.RetrieveLocalizedString("ActivationFailMsg");
        public static string ActivationSuccessMsg = GetLocalStr.RetrieveLocalizedString("ActivationSuccessMsg");
        /// <summary>
        /// ActivationSuccessMsg1 reads its own key, separate from ActivationSuccessMsg, so any
        /// joining of the two is up to the code that shows them.
        /// </summary>
        public static string ActivationSuccessMsg1 = GetLocalStr.RetrieveLocalizedString("ActivationSuccessMsg1");
        /// <summary>
        /// No e-mail address or key format is checked here; these two fields are only the texts.
        /// </summary>
        public static string InvalidEmailAddressMsg = GetLocalStr.RetrieveLocalizedString("InvalidEmailAddressMsg");
        public static string InvalidProKeyMsg = GetLocalStr.RetrieveLocalizedString("InvalidProKeyMsg");
        public static string HaveRemoveProjectMsg = GetLocalStr.RetrieveLocalizedString("HaveRemoveProjectMsg");
        public static string HaveRemoveFilesStartMsg = GetLocalStr.RetrieveLocalizedString("HaveRemoveFilesStartMsg");
        public static string HasRemoveFileStartMsg = GetLocalStr.RetrieveLocalizedString("HasRemoveFileStartMsg");
        public static string FileExistsMsg = GetLocalStr.RetrieveLocalizedString("FileExistsMsg");
        public static string ProjectExistsMsg = GetLocalStr.RetrieveLocalizedString("ProjectExistsMsg");
        public static string FolderExistsMsg = GetLocalStr.RetrieveLocalizedString("FolderExistsMsg");
        /// <summary>
        /// ProjectExistsRenameMsg, ProjectExistsMsg, ProjectNameExists and ProjectEixstsMsg are all
        /// distinct keys, each read once into its own field.
        /// </summary>
        public static string ProjectExistsRenameMsg = GetLocalStr.RetrieveLocalizedString("ProjectExistsRenameMsg");
        public static  string FileNameExistsMsg = GetLocalStr.RetrieveLocalizedString("FileNameExistsMsg");
        public static string ProFolderExistsMsg = GetLocalStr.RetrieveLocalizedString("ProFolderExistsMsg");
        public  static string ProFolderNameDifferentMsg = GetLocalStr.RetrieveLocalizedString("ProFolderNameDifferentMsg");
        public static string NotOurProjectFileMsg = GetLocalStr.RetrieveLocalizedString("NotOurProjectFileMsg");
        public static string TemplateNotExistsMsg = GetLocalStr.RetrieveLocalizedString("TemplateNotExistsMsg");
        public static string ImportFailMsg = GetLocalStr.RetrieveLocalizedString("ImportFailMsg");
        public static string FailImportProject = GetLocalStr.RetrieveLocalizedString("FailImportProject");
        public static string CanNotReadSourceFile = GetLocalStr.RetrieveLocalizedString("CanNotReadSourceFile");
        public static string FileNameFormatError = GetLocalStr.RetrieveLocalizedString("FileNameFormatError");
        public static string FailUpgradeProjectFiles = GetLocalStr.RetrieveLocalizedString("FailUpgradeProjectFiles");
        public static string FailUpgradeProjectDynData = GetLocalStr.RetrieveLocalizedString("FailUpgradeProjectDynData");
        public static string AskForOverwriteContanLibary = GetLocalStr.RetrieveLocalizedString("AskForOverwriteContanLibary");
        public static string Office2003Sp2NotInstall = GetLocalStr.RetrieveLocalizedString("NotSupportVistaHome");
        public static string NotSupportWin2K = GetLocalStr.RetrieveLocalizedString("NotSupportWin2K");
        public static string ConvertData2StaticContent = GetLocalStr.RetrieveLocalizedString("ConvertData2StaticContent");
        /// <summary>
        /// Fail and Successful are fixed strings looked up once, like every other field, not
        /// results of any operation.
        /// </summary>
        public static string Fail = GetLocalStr.RetrieveLocalizedString("Fail");
        public static string Successful = GetLocalStr.RetrieveLocalizedString("Successful");
        #endregion
        #region 标题消息
        /// <summary>
        /// The title texts in this region are looked up under their own spellings, such as
        /// QuestionTiltleMsg. That spelling must be used exactly, both when referencing the field
        /// and in the resource entry.
        /// </summary>
        public static string InformationTitleMsg = GetLocalStr.RetrieveLocalizedString("InformationTitleMsg");
        public static string WarnMsg = GetLocalStr.RetrieveLocalizedString("WarnMsg");
        public static string QuestionTiltleMsg = GetLocalStr.RetrieveLocalizedString("QuestionTiltleMsg");
        public static string DataBakupTitleMsg = GetLocalStr.RetrieveLocalizedString("DataBakupTitleMsg");
        public static string DataRestoreTitleMsg = GetLocalStr.RetrieveLocalizedString("DataRestoreTitleMsg");
        public static string ImportFileTitleMsg = GetLocalStr.RetrieveLocalizedString("ImportFileTitleMsg");
        public static string CopyFileTitleMsg = GetLocalStr.RetrieveLocalizedString("CopyFileTitleMsg");
        public static string OpenProjectTitleMsg = GetLocalStr.RetrieveLocalizedString("OpenProjectTitleMsg");
        public static string NewProjectTitleMsg = GetLocalStr.RetrieveLocalizedString("NewProjectTitleMsg");
        public static string ExportFileTitleMsg = GetLocalStr.RetrieveLocalizedString("ExportFileTitleMsg");
        public static string UncompressTitleMsg = GetLocalStr.RetrieveLocalizedString("UncompressTitleMsg");
        public static string ExportFilesTiltleMsg = GetLocalStr.RetrieveLocalizedString("ExportFilesTiltleMsg");
        public static string ExportProjectTitleMsg = GetLocalStr.RetrieveLocalizedString("ExportProjectTitleMsg");
        public static string DeleteFileTitleMsg = GetLocalStr.RetrieveLocalizedString("DeleteFileTitleMsg");

        public static string OnlineUpdatTitleMsg = GetLocalStr.RetrieveLocalizedString("OnlineUpdatTitleMsg");

        #endregion
        /// <summary>
        /// The fields from here to the end sit outside any region. Because they come last in the
        /// file, they are the last lookups made during initialization.
        /// </summary>
        public static string CanNotOpenReadOnlyFile = GetLocalStr.RetrieveLocalizedString("CanNotOpenReadOnlyFile");
        /// <summary>
        /// The default names for Word, PowerPoint and Excel documents are plain texts; this class
        /// adds no extension or number to them.
        /// </summary>
        public static string WordDefaultName = GetLocalStr.RetrieveLocalizedString("WordDefaultName");
        public static string PPTDefaultName = GetLocalStr.RetrieveLocalizedString("PPTDefaultName");
        public static string ExcelDefaultName = GetLocalStr.RetrieveLocalizedString("ExcelDefaultName");    
        public static string ToomuchFiles = GetLocalStr.RetrieveLocalizedString("ToomuchFiles");
        public static string FileIsusing = GetLocalStr.RetrieveLocalizedString("FileIsusing");       
        /// <summary>
        /// CopyOf holds one localized fragment. Combining it with a name, and handling a null
        /// result from the lookup, is left to the code that reads it.
        /// </summary>
        public static string CopyOf = GetLocalStr.RetrieveLocalizedString("CopyOf");
        /// <summary>
        /// This is the final initializer. Once it returns, type initialization is complete and
        /// every field holds its looked-up value.
        /// </summary>
        public static string TheSameExcelHasOpened = GetLocalStr.RetrieveLocalizedString("TheSameExcelHasOpened");
    }
}
