using System;
using System.IO;
using DataStruct.Strings;
using DataStruct.Functions;
using System.Windows.Forms;

namespace DataStruct.Strings
{
    public static class MsgBoxStr
    {
        public static string PleaseInputProInfoMsg = "Please enter the project information.";
        public static string ProjectEixstsMsg = "The same project name has been found. Please enter a new name.";

        public static string MsgBackUpFolderExists = "A backup file has been found. Do you want to overwrite it?";
        public static string ProBakupExistsMsg = "The Project backup file has been found. Please select another folder.";
        public static string ContentBakupExistsMsg = "The Content Library backup file has been found. Please select another folder.";

        public static string ExportFilesMsg = "Select a folder to export your files:";
        public static string ExportFileMsg = "Select a folder to export your file:";
        public static string ExportProjectMsg = "Select a folder to export your project:";
        
        public static string FileExistsProMsg= "The same file has been found in the project.";

        public static string MustIntNumberMsg = "Please enter an integer.";
        public static string NotLargerThan9Msg = "Please input 0 to 9.   ";

        public static string DstFolderNotNullMsg = "Please enter a destination folder.";
        public static string FileNameCanNotNullMsg = "Please enter a file name.";

        public static string ItemExistsMsg = "The same name has been found. Please enter a new name.";
        public static string CopyItemExistsMsg = "The same name has been found.";
        public static string ReStoreBeforeClose = "Please close all projects before restoring.";

        public static string SelectOptionAddFileToProMsg = "Please select an option to add files to the project.";
        public static string MustInputDocNumberMsg = "Please enter the number of files of the project.";
        public static string FunctionNotImpleMsg = "The function is not ready.";
       
        public static string FilesHaveExportedMsg = "The files have been exported successfully.";
        public static string ProjectHaveExportedMsg = "The project has been exported successfully.";
        public static string SuperToolTipHeadTextMsg = "Content of ";

        public static string CanNotRenameRootNodeMsg = "The root folder cannot be renamed.";
        public static string HaveSameNameLibMsg = " The same name has been found. Please enter a new name.";
        public static string RepeatNameInSameLevelMsg = "The same item name has been found. Please enter a new name.";
        public static string InvalidTreeNodeLable = "No special characters, e.g., '@','.', ',', '!'";

        public static string CurVerIsLatesMsg = "Your version is latest.";
        public static string UpgradeSucceedMsg = "Upgraded successfully";
        public static string UpgradeLaterMsg = "A newer version is available and you can upgrade it later.";
        public static string UpdatesAvailableMsg = "A newer version is available.\n Do you want to download it now?";
        public static string UpdatesInstallMsg = "Downloading for updates is completed.\nPowerReuse will be automatically closed to install updates.";
        public static string UpgradeWrongMsg = "An unknown error has been found.  Please contact our customer support.";
        public static string MessageBoxExInfo = "The file is being used and cannot be deleted.";
        public static string FileCanNotOver = "The file is being used and cannot be overwrited.";

        public static string ProjectUsing = "The project is being used and cannot be deleted.";
        public static string ProjectUsingCanNotRN = "The project is being used and cannot be renamed.";
        public static string CannotDragInfo = "You cannot do a drag & drop because the file is being used.";
        public static string UpdateInfo = "The main interface has been updated.";
        public static string RenameDocInfo = "The file has been renamed successfully.";

        public static string NewProCloseProMsg = "The current project will be closed before starting the new project.";

        public static string _DD_Error_HasNotSelectRow = "Please select a row.";
        public static string _DD_Error_HasNotCreateFolder="Please create a folder first.";
        public static string _DD_Error_HasNotSelectTextInContainer="The content you have selected may be empty. If you have selected a table or image, they are not supported.";
        public static string _DD_Error_CannotGetSelectContentFormContainer = "Can not get content form office.Try to restart PowerReuse to resolve this problem.";
        public static string _DD_Warning_ContentOutOfRange="The text you entered has exceeded the range";
        public static string _DD_Question_DeleteAllDynamicDataInContainer = "The data field in the documents will also be deleted.\nAre you sure you want to delete this?";
        public static string _DD_Error_DeleteAllDynamicDataInContainer = "Failed to delete. \n The data in the office files will not be deleted. ";
        public static string _DD_Error_RenameNullFolderName = "Please enter a folder name.";
        public static string _DD_Error_NewWithoutPrj = "Please open a project first.";
        public static string _DD_Error_InsertDataFromOfficeFailed="Failed to insert data from the document.";
        public static string _DD_Error_InsertDataToDocumentFailed = "Failed to insert data to the document.";
        public static string _DD_Error_GblUpdateFailed = "Globle update failed.The RPC server threw an exception.";
        public static string _DD_Error_TransferDataFailed = "Transfer data failed.Try to restart PowerReuse to resolve this problem.";
        public static string _DD_Error_CreateWordMLFileNameFailed = "Error had occured when create the name of the WordML file.Restart PowerReuse may fix this problem.";
        public static string _DD_Error_UpdateContentParameterError = "Update the content of this field  failed.Please try again.";
        public static string _DD_Error_SaveContentToXmlError="Save content to the xml failed.";
        public static string _CL_Error_LoadLibraryTree="Failed to construct the Content Library file structure.";
        public static string _CL_Warning_AddCategoryToItemNode="You cannot add a folder under an item.";
        public static string _CL_Warning_AddItemToItemNode = "You cannot add an item under another item. Please select a folder.";
        public static string _CL_Warning_PasteRepeatName = " exists.";
        public static string _CL_Warning_RenameRepeatName = " exists, please enter a new name. ";
        public static string _CL_Warning_DragToItemNode = "You cannot move an item to another item. Please move it to a folder";
        public static string _CL_Error_EditFailed = "Failed to edit.";
        public static string _CL_Warning_KeyWordNull="Please enter a Keyword.";
        public static string _CL_Warning_DestinationFolderNull="Please enter a destination folder.";
        public static string _CL_Error_AddSummaryFailed="Failed to add comments.";
        public static string _CL_Warning_AddSummary="Please add comments in the right place";
        public static string _CL_Warning_InputItemName="Please enter an item name.";
        public static string _CL_ThePathMsg = "Library {[n]} has been found. Please enter a new name.";
        public static string _CL_HaveSameNameLibMsg = " The same name has been found. Please enter a new name.";
        public static string _CL_Warning_CannotCopy = "Cannot copy ";
        public static string _CL_Warning_CannotDrag = "Cannot move ";
        public static string _CL_Warning_DestinationFolderSameResourceFolder = ": The destination folder is the same as the source folder.";
        public static string _CL_Warning_DragRepeatItemName = "The item cannot be moved because the same item name has been found in the folder";
        public static string _CL_Warning_FolderDragToItem = " You cannot move a folder to an item.  Please move it to a folder.";
        public static string _FM_Warning_DragRepeatFieldName = "The field cannot be moved because the same field name has been found in the folder.";
        public static string _CL_Warning_DragRepeatFolderName = "The folder cannot be moved because the same folder name has been found in the folder.";
        public static string _FM_Warning_DragToRoot = "You cannot move a data field to the root folder.";
        public static string _FM_Warning_FolderDragToRoot = "You cannot move a folder to the root folder.";
        public static string _FM_Warning_DragToFolder = "You cannot move a folder to another folder.";
        public static string _FM_Warning_FolderDragToField = " You cannot move a folder to a data field.";
        public static string _FM_Warning_FieldDragToField = " You cannot move a data field to another data field.";
        public static string _FM_Error_FolderLimit =  "The maximum number of folders is "+ConstVariablesStr.FolderLimit.ToString()+".";
        public static string _DD_Error_OpenNewRow="You must select a data field to open.";
        public static string _DD_Error_GetContentFailed="No content has been selected.  Please select desired contents before inserting to folders.";
        public static string _DD_Error_SaveAsFileFailed="An error occurred  while making a new file of the field.";
        public static string _CL_Error_Low2HeighOfficeVersion = "Some items are belong to heigher office version in your content library,so you will can not use the content library module. ";

        public static string AskForSaveFileMsg = "Do you want to save the changes to the current file?";
        public static string FileHaveExportedMsg = "The file has been exported successfully.";
        public static string ProjectNameIsNull = "The project name cannot be empty.";
        public static string ProjectNameIsToLong = "The project name is too long.";
        public static string FileNameIsNull = "The file name cannot be empty.";
        public static string OpenNonProFileTitle = "Open a Non-project File";
        public static string ProjectCannotRename = "The project is being used and cannot be renamed.";
        public static string FileNameIsToLong = "The file name is too long.";
        public static string FileHasBeenAddToProject = "The file has been added to you project.";
        public static string PowerPointIsRunning = "Microsoft PowerPoint is running. If you want to manipulate PowerPoint files in PowerReuse, please exit your current running PowerPoint now.";
        public static string NoFileExport = "No file has been exported.";
        public static string FileCanNotBeCut = "The file is being used and could not be cut.";
        public static string ProjectNameExists = "Cannot rename: The same project name has been found. Please enter a new project name.";
        public static string FileNameExists = "Cannot rename: The same file name has been found. Please enter a new file name.";
        public static string NonProjectDoc = "(Non-project file)";
        public static string PreViewDoc = "(Preview)";
        public static string FileCouldNotExport = "The current document is Non-project file and could not be exported";
        public static string MicrosoftOfficeDoNotInstalled = "Microsoft Office 2003 or 2007 is required. Please install it first.";
        public static string CloseProjectBeforeRestore = "Please close all the projects before restoring.";
        public static string CouldNotFindTheSourceFile = "Cannot open: Cannot find the source file.";
        public static string PPTPreViewing = "This file is for previewing only. Please do not edit this file. It will be deleted when you click other tabs.";
        public static string ExcelPreViewing = "An Excel file is previewing now. If you want to edit another Excel file please close the previewing file first.";
        public static string ClosePreViewRequst = "Excel file is previewing now,please colse the previewing state first.";
        public static string CanNotImportSelfFile = "The file cannot be imported.  The same file name has been found in the project.";
        public static string CanNotImportSelFiles = "The files cannot be imported.  The same file names have been found in the project.";
        public static string CannotCopyFile = "Cannot copy file: Cannot read from the source file or disk.";
        public static string CannotMoveFile = "Cannot move file: Cannot read from the source file or disk.";
        public static string OfficeVersionNotSurport07 = "This project has been created by a newer version of Microsoft Office and it cannot be opened.";
        
        public static string OfficeVersionCanConvert = "This project has been created by a previous version of Microsoft Office";
        public static string OfficeVersionisHigher = "Copying or moving files between projects created by different version of Microsoft Office is not supported.";
        public static string OfficeVersionIsOlder = "This project has been created by a older version of Microsoft Office and it needed to convert.";
        public static string AskForConvertMsg = "The following file: {[n]} has been created by a lower version of Microsoft Office. Click OK to upgrade the file and import it into the project";
        public static string AskForConvertMsg1 = "The following files: {[n]} have been created by a lower version of Microsoft Office. Click OK to upgrade the files and import them into the project";
        public static string _CL_Warning_NodeNameNull = "The folder name cannot be empty.";
        public static string _CL_Warning_FolderNameNull = "The folder name cannot be empty.";
        public static string _CL_Warning_ItemNameNull = "The item name cannot be empty.";
        public static string _CL_Error_ItemNameTooLong = "The item name cannot be longer than 50 characters.";
        public static string _CL_Error_ForbidCharacters = "The name cannot contain any of the following characters:\n \t\\ / : * ? \" < > |";
        public static string _CL_Error_SearchForbidCharacters = "The following special characters are not supported:\n \t\\ / : * ? , \" < > |";
        public static string _CL_Error_FolderNameTooLong = "The folder name cannot be longer than 50 characters.";
        public static string _CL_Error_ExcelNonFieldSelected = "There is no data field in your selection.";
        public static string _CL_Warning_SearchNullResult = "No matches found for ";
        public static string _CL_Warning_SearchCompleted = "";
        public static string MsgRestoreDataActionForm = "{[n]} has been found.";

        public static string MsgProjectNameTooLong = "The project name cannot be longer than 80 characters.";
               
        public static string MsgNotNetWorkFlder = "Only local folders are supported.";
        public static string _CL_ItemNameExists="The same item name has been found. Please enter a new name.";
        public static string _CL_CreateDirectoy="The folder does not exist. Do you want to create it now?";
        public static string _CL_NoDirectoy="The folder does not exist.";
        public static string _CL_DeleteFolder="Are you sure you want to delete this folder?";
        public static string _CL_DeleteItem="Are you sure you want to delete this item?";
        public static string Failed_AddRefData = "Failed to insert the data field into the document.";
        public static string Null_OriginalNode = "Please select a folder or item.";
        public static string CloseItemEditorForm = "Do you want to save the changes for this item?";
        public static string CloseFieldEditorForm = "Do you want to save the changes for this data field?";
        public static string SelectedContentNull = "The content you have selected may be empty.  If you have selected a table or image, you cannot see it here but it can still be stored properly.";
        public static string _CL_Warning_ItemHasEdited = "The content has been edited.  Please use the Find function again to get the latest result.";
        public static string _FM_GoToEdit = "Open data fields in Field Editor";
        public static string _CL_GoToEdit = "Open item in Item Editor";
        public static string _PR_DeleteFieldTitle = "Delete Fields";
        public static string _PR_RemoveMarksTitle = "Remove Marks";
         public static string _PR_RenameFolderAndFileFailed = "Rename the field's file failed.";
        public static string _PR_DeleteFieldFoot = "<a href=\"TextBoxMoreInfo\">Click here to get more information</a>";
        public static string _PR_DeleteFieldBody = "Completely delete data fields from Excel spreadsheets.  Using the delete key on the keyboard, you can only delete content of cells but not the placeholders.";
        public static string _PR_RemoveMarksBody = "Remove data field marks,e.g., [AA001[[ ]].  A temporary file will be created for previewing purposes and it will be deleted after use.";
        public static string _PR_FileNameIsNull = "File name can not be null.";
        public static string _PR_FileMissing = "Some files can not be found.";
        public static string _CL_Error_AuthorNameTooLong = "The author name cannot be longer than 50 characters.";
        public static string _CL_Error_fieldNameTooLong = "The field name cannot be longer than 50 characters.";
        public static string _Node_CommentsTooLong = "The comments cannot be longer than 1000 characters.";
        public static string _Error_DeleteItemFromHardDisk = "Some files in the content library are missing.\nPlease use Data Restore in Content Library to recover Content Library.";
        public static string _Error_DeleteFieldFromhardDisk = "Some files in the field manager are missing.\nPlease use Data Restore in Project Explorer to recover your Field Manager.";
        public static string _Warning_RemoveItemFromDisk = "The item has been removed from the hard disk.";
        public static string _Warning_RemoveFieldFromDisk = "The data field has been removed from the hard disk.";

        public static string _CL_SupTooltip_NewFolderTitle = "New Folder";
        public static string _CL_SupTooltip_NewItemTitle = "New Item";
        public static string _CL_SupTooltip_LibrarySearchTitle = "Library Search";
        public static string _CL_SupTooltip_PropertiesTitle = "Properties";
        public static string _CL_SupTooltip_BackupTitle = "Data Backup";
        public static string _CL_SupTooltip_RestoreTitle = "Data Restore";

        public static string _CL_SupTooltip_NewFolderBody = "Create a new folder for storing Content Library items";
        public static string _CL_SupTooltip_NewItemBody = "Create a new item in Content Library";
        public static string _CL_SupTooltip_LibrarySearchBody = "Search items in Content Library";
        public static string _CL_SupTooltip_PropertiesBody = "Store basic information of the item and you can add comments";
        public static string _CL_SupTooltip_BackupBody = "Back up Content Library items";
        public static string _CL_SupTooltip_RestoreBody = "Restore Content Library items";

        public static string _FM_SupTooltip_NewFolderTitle = "New Folder";
        public static string _FM_SupTooltip_NewFieldTitle = "New Field";
        public static string _FM_SupTooltip_FieldSearchTitle = "Field Search";
        public static string _FM_SupTooltip_PropertiesTitle = "Properties";

        public static string _FM_SupTooltip_NewFolderBody = "Create a new folder for storing data fields";
        public static string _FM_SupTooltip_NewFieldBody = "Create a new field in data field";
        public static string _FM_SupTooltip_LibrarySearchBody = "Search fields in Field Manager";
        public static string _FM_SupTooltip_PropertiesBody = "Store basic information of the field and you can add comments";
        public static string _PR_CreateXMLFile_InAppLayerFailed = "Create xml file failed.";
        public static string _PR_AddItem2XMLLayerFailed = "Add data to xml failed.";

        public static string _PR_SupTooltip_NewFileTitle = "New File";
        public static string _PR_SupTooltip_NewFoderTitle = "New Folder";
        public static string _PR_SupTooltip_NewFieldTitle = "New Field";
        public static string _PR_SupTooltip_OpenFileTitle = "Open File";
        public static string _PR_SupTooltip_OpenFieldTitle = "Open Data Field";
        public static string _PR_SupTooltip_ImportTitle = "Import File";
        public static string _PR_SupTooltip_ExportProjectTitle = "Export Current Project";
        public static string _PR_SupTooltip_ExportAllFilesTitle = "Export All Files";
        public static string _PR_SupTooltip_ExportFileTitle = "Export Current File";
        public static string _PR_SupTooltip_Insert2DocTitle = "Insert to Document";
        public static string _PR_SupTooltip_Insert2FoderTitle = "Insert to Folder";
        public static string _PR_SupTooltip_BackupTitle = "Data Backup";
        public static string _PR_SupTooltip_RestoreTitle = "Data Restore";
        public static string _PR_SupTooltip_PRTitle = "Project Manager";
        public static string _PR_SupTooltip_CLTitle = "Content Library";
        public static string _PR_SupTooltip_FMTitle = "Field Manager";
        public static string _PR_SupTooltip_CheckforUpdateTitle = "Check for Updates";
        public static string _PR_SupTooltip_OnlineActivitionTitle = "Online Activition";
        public static string _PR_SupTooltip_MoreInfoTitle = "More Info";


        public static string _PR_SupTooltip_NewFileBody = "Add a new file to the current project.";
        public static string _PR_SupTooltip_DataNewFoderBody = "Create a new folder for storing data fields.";
        public static string _PR_SupTooltip_LibraryNewFoderBody = "Create a new folder for storing Content Library items.";
        public static string _PR_SupTooltip_NewFieldBody = "Creata a new data field";
        public static string _PR_SupTooltip_OpenFileBody = "Open a Microsoft Office file (DOC, XLS, PPT).  It will not be a part of the current project.";
        public static string _PR_SupTooltip_OpenFieldBody = "Open the current selected data field in Field Editor for changing the content.";
        public static string _PR_SupTooltip_ImportBody = "Import Microsoft Office files (DOC, XLS, PPT) into the current project.";
        public static string _PR_SupTooltip_ExportProjectBody = "Copy the current project to another folder and you can share it with other PowerReuse users.";
        public static string _PR_SupTooltip_ExportAllFilesBody = "Export all the files in the current project and the data field marks will be removed.  You can share these files with users who do not have PowerReuse.";
        public static string _PR_SupTooltip_ExportFileBody = "Export the current file and the data field marks will be removed.  You can share this file with users who do not have PowerReuse.";
        public static string _PR_SupTooltip_DataInsert2DocBody = "Insert the selected field into the document in the right Office pane.";
        public static string _PR_SupTooltip_DataInsert2FoderBody = "Copy and paste the selected text onto a new data field.";
        public static string _PR_SupTooltip_LibraryInsert2DocBody = "Insert the selected item into the document in the right Office pane";
        public static string _PR_SupTooltip_LibraryInsert2FoderBody = "Add the selected content as a new item in Content Library.";
        public static string _PR_SupTooltip_BackupBody = "Back up projects and Content Library items.";
        public static string _PR_SupTooltip_RestoreBody = "Restore projects and Content Library items.";
        public static string _PR_SupTooltip_PRBody = "Start Project Explorer to manage projects and their underlying files.";
        public static string _PR_SupTooltip_CLBody = "Start Content Library to manage items.";
        public static string _PR_SupTooltip_FMBody = "Start Field Manager to manage data fields.";
        public static string _PR_SupTooltip_CheckforUpdateBody = "Get PowerReuse updates";
        public static string _PR_SupTooltip_OnlineActivitionBody = "Connect to the Internet and activate PowerReuse for the first time.";
        public static string _PR_SupTooltip_MoreInfoBody = "Go to DralaRel website and learn more about the latest development of PowerReuse.";


        public static string _PE_SupTooltip_NewFileTitle = "New File";
        public static string _PE_SupTooltip_NewProjectTitle = "New Project";
        public static string _PE_SupTooltip_ImportFileTitle = "Import File";
        public static string _PE_SupTooltip_ImportProjectTitle = "Import Project";
        public static string _PE_SupTooltip_ExportProjectTitle = "Export Current Project";
        public static string _PE_SupTooltip_ExportAllFilesTitle = "Export All Files";
        public static string _PE_SupTooltip_ExportFileTitle = "Export Current File";
        public static string _PE_SupTooltip_BackupTitle = "Data Backup";
        public static string _PE_SupTooltip_RestoreTitle = "Data Restore";


        public static string _PE_SupTooltip_NewFileBody = "Add a new file to the selected project.";
        public static string _PE_SupTooltip_NewProjectBody = "Create a new project";
        public static string _PE_SupTooltip_ImportFileBody = "Import a file into the selected project.";
        public static string _PE_SupTooltip_ImportProjectBody = "Import a project into PowerReuse.";
        public static string _PE_SupTooltip_ExportProjectBody = "Copy the current project to another folder and you can share it with other PowerReuse users.";
        public static string _PE_SupTooltip_ExportAllFilesBody = "Export all the files in the current project and the data field marks will be removed.  You can share these files with users who do not have PowerReuse.";
        public static string _PE_SupTooltip_ExportFileBody = "Export the current file and the data field marks will be removed.  You can share this file with users who do not have PowerReuse.";
        public static string _PE_SupTooltip_BackupBody = "Back up projects";
        public static string _PE_SupTooltip_RestoreBody = "Restore projects";

        public static string _PR_Convert2StaticSelect = "This is an irreversible process.  Are you sure you want to convert all the data fields in the current document to static content?";
        public static string _PR_VersionLow2HighTxt = " Items in Content Library have been created by a lower version of Microsoft Office.  To make the items readable by your current version of Microsoft Office, a conversion is needed.  Backing up your Content Library is recommended as the converted items will not be readable by lower versions of Microsoft Office after the conversion.";
        public static string _PR_VersionHigh2LowTxt = " Items in Content Library have been created by a higher version of Microsoft Office.  Backing up your Content Library items is recommended.  The old items will be deleted from your Content Library.";
        public static string _PR_ClearHighVersionItemsSuccessfully = "Items deleted successfully.";
        public static string _PR_ClearHighVersionItemsFailed = "Failed to delete the items and PowerReuse will be closed.";
        public static string _PR_UpgradeCancelMsg = "PowerReuse will be closed.";
        public static string _PR_UpgradeSuccessFullyMsg = "Conversion finished successfully.";
        public static string _PR_UpgradeFailedMsg = "Conversion failed and PowerReuse will be closed.";

        public static string _PR_CheckBoxText = "Backup Content Library items";
        public static string _PR_UpgradeTitle = "Content Library Item Conversion";

        public static string _PR_RemindBody = "Documents in this project have been automatically saved.";
        public static string _PR_RemindCheckBox = "Do not display again";

        public static string _CL_RestoreHigh2Low="Items you want to restore have been created by a newer version of Microsoft Office and they cannot be restored.";
        public static string _CL_RestoreLow2High = "Items you want to restore have been created by an older version of Microsoft Office. An item conversion process will have to be carried out before restoring items.  Do you want to upgrade the items now?";

        public static string _FM_Error_LoadFieldmanagerTree="Failed to construct a data field file structure.";
        public static string _FM_Warning_AddCategoryToItemNode = "You cannot add a folder under a field. Please select a folder.";
        public static string _FM_Warning_AddItemToItemNode = "You cannot add a field under another field. Please select a folder.";
        public static string _FM_Warning_AddRepeatItemNameInOneCategory = "The same field name has been found. Please enter a new name.";
        public static string _FM_Warning_InputItemName = "Please enter a field name.";
        public static string _FM_Error_ItemNameTooLong = "The field name cannot be longer than 50 characters.";
        public static string _FM_Warning_FieldNameNull = "The field name cannot be empty.";
        public static string CanNotChangeFileType = "The file type cannot be changed.";   
    
        public static string FinishMsg="Finished successfully.";
        public static string DoNothingMsg="No changes were made.";
        public static string OperationSucceedMsg = "Renamed successfully.";   
        public static string InstallOfficeVersion="Please install Microsoft Office 2003 or 2007.";
        public static string OfficeNotSupportProject = "The project is created by a different version of Microsoft Office.";
        public static string ProjectNotSupportFile = "Please install Microsoft Office 2003 or 2007.";
        public static string ProjectExplorerHasStartMsg="Only one Project Explorer application can be run at a time.";
        public static string PowerReuseHasStartMsg="Only one PowerReuse application can be run at a time.";
        public static string AskForCreateFolderMsg = "The folder cannot be found. Do you want to create it now?";
        public static string AskForSaveCurProjectMsg="Do you want to save the changes to the current project?";
        public static string AskForSaveStartMsg = "Do you want to save the changes to {[n]} ?";
        public static string AskForDeleteProMsg="Do you want to delete the project?";
        public static string AskForDeleteFileMsg="Do you want to delete the file?";
        public static string LoadFailMsg = "Failed to load the system configuration file.";
        public static string ExportFailMsg="Failed to export.";
        public static string OpenFailMsg="Failed to open.";
        public static string OperationFailMsg="Operation failed.";
        public static string InitFailMsg = "Failed to initialize the PowerReuse.";
        public static string CloseFileFailMsg="Failed to close the file.";
        public static string SthWrongInContainerMsg = "Failed to start the Microsoft Office document.  Please restart PowerReuse.";
   
        public static string ActivationFailMsg="Activation failed. Please try again.\n\nContact Customer support at support@dralarel.com";
        public static string ActivationSuccessMsg="PowerReuse has been activated successfully.\nA confirmation email will be sent to you shortly.\nPlease check your email.";
        public static string ActivationSuccessMsg1 = "PowerReuse has been activated successfully.";
        public static string InvalidEmailAddressMsg = "Invalid email address. Please correct it.";      
        public static string InvalidProKeyMsg="Invalid Product Key. Please try again.\n\nContact Customer support at support@dralarel.com";
    
        public static string HaveRemoveProjectMsg = "The project(s) has been removed:{[n]}";

        public static string HaveRemoveFileStartMsg="The file\n {[n]}\nhas been removed from the hard disk.";
        public static string FileExistsMsg = "The same file name has been found. \r\n Do you want to overwrite it?";
        public static string ProjectExistsMsg = "The same project {[n]} has been found. \r\n Do you want to overwrite it?";
        public static string FileNameExistsMsg = "The same file name {[n]} has been found";
        public static string ProFolderExistsMsg = "The same project name has been found.  Please select another destination folder.";
        public static string ProFolderNameDifferentMsg="Do you want to manage this project more easily ?";
        public static string NotOurProjectFileMsg = "The file is not a PowerReuse project file.";
        public static string TemplateNotExistsMsg="There are missing files. Please install PowerReuse again.";
        public static string ImportFailMsg = "Failed to import";
        public static string FailImportProject="The same project name has been found in Project Explorer. \r\n Please rename the desired project before trying again.";
        
        public static string CanNotReadSourceFile = "Cannot copy file: Cannot read from source file or disk.";
        public static string FileNameFormatError = "Type the file name in the correct format.";
        public static string FailUpgradeProjectFiles="Upgrade the file of this project  failed.";
        public static string FailUpgradeProjectDynData="Fail to upgrade the Dynamic date.";
        public static string AskForOverwriteContanLibary="Are you sure you want to restore Content Libary. The items will be overwritten.";
        public static string NotSupportVistaHome = "Please install the latest Microsoft Office 2003 service pack \r\n (www.microsoft.com/downloads).";
        public static string NotSupportWin2K = "Your system is Win2000 must install service pack 4";
        public static string ConvertData2StaticContent = "Data fields in the document have been converted to static content {[n]}.";
        public static string Fail = "failed";
        public static string Successful = "successfully";
        public static string InformationTitleMsg = "Information";
        public static string WarnMsg = "Warning";
        public static string QuestionTiltleMsg = "Question";
        public static string DataBakupTitleMsg = "Data Backup  ";
        public static string DataRestoreTitleMsg = "Data Restore ";
        public static string ImportFileTitleMsg = "Import File";
        public static string OpenProjectTitleMsg  = "Open Project";
        public static string NewProjectTitleMsg = "New Project";
        public static string ExportFileTitleMsg = "Export File";
        public static string ExportFilesTiltleMsg = "Export Files";
        public static string ExportProjectTitleMsg = "Export Project";
        public static string DeleteFileTitleMsg = "Delete File";
        public static string OnlineUpdatTitleMsg = "Downloading Updates";
    }
}
