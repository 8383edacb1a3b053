/*
 * Provides the localized captions and messages of the project explorer and its dialogs, and builds
 * DotNetBar menu buttons that show them. UIStr resolves each of its strings through GetLocalStr
 * during type initialization. Each lookup uses the resource set that ResourceManager picks for the
 * current UI culture at that moment, and the strings are then kept for the life of the program. A
 * later culture change does not update them. PRMenuItems reads a name and text pair from UIStr in
 * every property getter and wraps them in a new ButtonItem. Reading any menu property therefore
 * loads all UIStr strings if they are not loaded yet.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

namespace DataStruct.Strings
{
    /// <summary>
    /// The fields do not depend on one another, so their order is free. However, a single key
    /// absent from the resources makes GetString return null, and GetLocalStr then calls Contains
    /// on it. That exception aborts the whole type initializer, so every later access to any UIStr
    /// field throws TypeInitializationException.
    /// </summary>
    public static class UIStr
    {
        /// <summary>
        /// GetLocalStr turns the two-character sequences \n, \t and \r into real control
        /// characters. These messages can therefore be stored as a single resource line and still
        /// display line breaks or tabs.
        /// </summary>
        public static string EmtyProjectMsg = GetLocalStr.RetrieveLocalizedString("EmtyProjectMsg");
        /// <summary>
        /// The 2003 and 2007 messages come in pairs under matching keys. Each field reads the key
        /// spelled exactly like its own name.
        /// </summary>
        public static string NewFiles2003Msg = GetLocalStr.RetrieveLocalizedString("NewFiles2003Msg");
        public static string NewFiles2007Msg = GetLocalStr.RetrieveLocalizedString("NewFiles2007Msg");
        public static string ImpFiles2003Msg = GetLocalStr.RetrieveLocalizedString("ImpFiles2003Msg");
        public static string ImpFiles2007Msg = GetLocalStr.RetrieveLocalizedString("ImpFiles2007Msg");
        public static string NewWord2003Msg = GetLocalStr.RetrieveLocalizedString("NewWord2003Msg");
        public static string NewWord2007Msg = GetLocalStr.RetrieveLocalizedString("NewWord2007Msg");
        public static string NewExcel2003Msg = GetLocalStr.RetrieveLocalizedString("NewExcel2003Msg");
        public static string NewExcel2007Msg = GetLocalStr.RetrieveLocalizedString("NewExcel2007Msg");
        public static string NewPPT2003Msg = GetLocalStr.RetrieveLocalizedString("NewPPT2003Msg");
        public static string NewPPT2007Msg = GetLocalStr.RetrieveLocalizedString("NewPPT2007Msg");

        public static string POF_cbxChkApplyAllTxt = GetLocalStr.RetrieveLocalizedString("POF_cbxChkApplyAllTxt");
        /// <summary>
        /// These are plain static fields, not readonly, so any code may reassign one. PRMenuItems
        /// reads them at each get, so a reassigned caption appears in menu items created afterwards
        /// but not in ones already built.
        /// </summary>
        public static string btnOKTxt = GetLocalStr.RetrieveLocalizedString("btnOKTxt");
        public static string btnCancelTxt = GetLocalStr.RetrieveLocalizedString("btnCancelTxt");
        public static string btnYesTxt = GetLocalStr.RetrieveLocalizedString("btnYesTxt");
        public static string btnNoTxt = GetLocalStr.RetrieveLocalizedString("btnNoTxt");

        /// <summary>
        /// The resource key carries a Txt suffix that the field name lacks, as do the other three
        /// fields in this group. A search of the resource file needs the suffixed form.
        /// </summary>
        public static string rbSkip = GetLocalStr.RetrieveLocalizedString("rbSkipTxt");
        public static string rbOverwrite = GetLocalStr.RetrieveLocalizedString("rbOverwriteTxt");
        public static string rbRename = GetLocalStr.RetrieveLocalizedString("rbRenameTxt");
        public static string gpSelectCommandOption = GetLocalStr.RetrieveLocalizedString("gpSelectCommandOptionTxt");

        // Project explorer List view widgets
        public static string ColName = GetLocalStr.RetrieveLocalizedString("ColName");
        /// <summary>
        /// Each column header is read once at initialization. Resource lookups are case-sensitive
        /// by default, so the key must match the resource entry's spelling and case exactly.
        /// </summary>
        public static string ColType = GetLocalStr.RetrieveLocalizedString("ColType");
        public static string ColLocation = GetLocalStr.RetrieveLocalizedString("ColLocation");
        public static string ColDataCreated = GetLocalStr.RetrieveLocalizedString("ColDataCreated");
        public static string ColDataModified = GetLocalStr.RetrieveLocalizedString("ColDataModified");
        public static string ColAuthor = GetLocalStr.RetrieveLocalizedString("ColAuthor");
        public static string ColComments = GetLocalStr.RetrieveLocalizedString("ColComments");
        /// <summary>
        /// The key here is BtnAddtoPrj with no Text suffix, unlike the field name. Only the text is
        /// kept; AddtoPrj in PRMenuItems borrows the Import name instead of having its own.
        /// </summary>
        public static string BtnAddtoPrjText = GetLocalStr.RetrieveLocalizedString("BtnAddtoPrj");
        public static string BtnCloseText = GetLocalStr.RetrieveLocalizedString("BtnCloseText");
        /// <summary>
        /// Btn fields come in Name and Text pairs. PRMenuItems passes the Name value as the
        /// ButtonItem's name and the Text value as its caption. Because names are also localized,
        /// code that finds menu items by name should compare against these fields rather than
        /// literals.
        /// </summary>
        public static string BtnCopyName = GetLocalStr.RetrieveLocalizedString("BtnCopyName");
        public static string BtnCopyText = GetLocalStr.RetrieveLocalizedString("BtnCopyText");
        public static string BtnCreateCopiesName = GetLocalStr.RetrieveLocalizedString("BtnCreateCopiesName");
        public static string BtnCreateCopiesText = GetLocalStr.RetrieveLocalizedString("BtnCreateCopiesText");
        public static string BtnCutName = GetLocalStr.RetrieveLocalizedString("BtnCutName");
        public static string BtnCutText = GetLocalStr.RetrieveLocalizedString("BtnCutText");
        public static string BtnDeleteName = GetLocalStr.RetrieveLocalizedString("BtnDeleteName");
        public static string BtnDeleteText = GetLocalStr.RetrieveLocalizedString("BtnDeleteText");
        public static string BtnDetailsName = GetLocalStr.RetrieveLocalizedString("BtnDetailsName");
        public static string BtnDetailsText = GetLocalStr.RetrieveLocalizedString("BtnDetailsText");
        public static string BtnEditName = GetLocalStr.RetrieveLocalizedString("BtnEditName");
        public static string BtnEditText = GetLocalStr.RetrieveLocalizedString("BtnEditText");
        public static string BtnExportName = GetLocalStr.RetrieveLocalizedString("BtnExportName");
        public static string BtnExportText = GetLocalStr.RetrieveLocalizedString("BtnExportText");
        public static string BtnExportFileName = GetLocalStr.RetrieveLocalizedString("BtnExportFileName");
        public static string BtnExportFileText = GetLocalStr.RetrieveLocalizedString("BtnExportFileText");
        public static string BtnExportFilesName = GetLocalStr.RetrieveLocalizedString("BtnExportFilesName");
        public static string BtnExportFilesText = GetLocalStr.RetrieveLocalizedString("BtnExportFilesText");
        public static string BtnExportProjectName = GetLocalStr.RetrieveLocalizedString("BtnExportProjectName");
        public static string BtnExportProjectText = GetLocalStr.RetrieveLocalizedString("BtnExportProjectText");
        public static string BtnNewFilesName = GetLocalStr.RetrieveLocalizedString("BtnNewFilesName");
        public static string BtnNewFilesText = GetLocalStr.RetrieveLocalizedString("BtnNewFilesText");
        public static string BtnNewFolderName = GetLocalStr.RetrieveLocalizedString("BtnNewFolderName");
        public static string BtnNewFolderText = GetLocalStr.RetrieveLocalizedString("BtnNewFolderText");
        public static string BtnNewFieldName = GetLocalStr.RetrieveLocalizedString("BtnNewFieldName");
        public static string BtnNewFieldText = GetLocalStr.RetrieveLocalizedString("BtnNewFieldText");
        public static string BtnNewItemName = GetLocalStr.RetrieveLocalizedString("BtnNewItemName");
        public static string BtnNewItemText = GetLocalStr.RetrieveLocalizedString("BtnNewItemText");
        public static string BtnNewProjectName = GetLocalStr.RetrieveLocalizedString("BtnNewProjectName");
        public static string BtnNewProjectText = GetLocalStr.RetrieveLocalizedString("BtnNewProjectText");
        public static string BtnLargeIconName = GetLocalStr.RetrieveLocalizedString("BtnLargeIconName");
        public static string BtnLargeIconText = GetLocalStr.RetrieveLocalizedString("BtnLargeIconText");
        public static string BtnListName = GetLocalStr.RetrieveLocalizedString("BtnListName");
        public static string BtnListText = GetLocalStr.RetrieveLocalizedString("BtnListText");
        public static string BtnImportName = GetLocalStr.RetrieveLocalizedString("BtnImportName");
        public static string BtnImportText = GetLocalStr.RetrieveLocalizedString("BtnImportText");
        public static string BtnImportProjectName = GetLocalStr.RetrieveLocalizedString("BtnImportProjectName");
        public static string BtnImportProjectText = GetLocalStr.RetrieveLocalizedString("BtnImportProjectText");
        public static string BtnInsertToDocumentName = GetLocalStr.RetrieveLocalizedString("BtnInsertToDocumentName");
        public static string BtnInsertToDocumentText = GetLocalStr.RetrieveLocalizedString("BtnInsertToDocumentText");
        public static string BtnOpenName = GetLocalStr.RetrieveLocalizedString("BtnOpenName");
        public static string BtnOpenText = GetLocalStr.RetrieveLocalizedString("BtnOpenText");
        public static string BtnPasteName = GetLocalStr.RetrieveLocalizedString("BtnPasteName");
        public static string BtnPasteText = GetLocalStr.RetrieveLocalizedString("BtnPasteText");
        public static string BtnPasteShortcutName = GetLocalStr.RetrieveLocalizedString("BtnPasteShortcutName");
        public static string BtnPasteShortcutText = GetLocalStr.RetrieveLocalizedString("BtnPasteShortcutText");
        public static string BtnRenameName = GetLocalStr.RetrieveLocalizedString("BtnRenameName");
        public static string BtnRenameText = GetLocalStr.RetrieveLocalizedString("BtnRenameText");
        public static string BtnSmallIconName = GetLocalStr.RetrieveLocalizedString("BtnSmallIconName");
        public static string BtnSmallIconText = GetLocalStr.RetrieveLocalizedString("BtnSmallIconText");
        public static string BtnTileName = GetLocalStr.RetrieveLocalizedString("BtnTileName");
        public static string BtnTileText = GetLocalStr.RetrieveLocalizedString("BtnTileText");
        public static string BtnViewName = GetLocalStr.RetrieveLocalizedString("BtnViewName");
        public static string BtnViewText = GetLocalStr.RetrieveLocalizedString("BtnViewText");
        public static string BtnPropertiesName = GetLocalStr.RetrieveLocalizedString("BtnPropertiesName");
        public static string BtnPropertiesText = GetLocalStr.RetrieveLocalizedString("BtnPropertiesText");
        /// <summary>
        /// The ListView and TreeView pairs feed the last group of PRMenuItems properties in the
        /// same Name and Text pattern.
        /// </summary>
        public static string BtnListViewBlankName = GetLocalStr.RetrieveLocalizedString("BtnListViewBlankName");
        public static string BtnListViewBlankText = GetLocalStr.RetrieveLocalizedString("BtnListViewBlankText");
        public static string BtnListViewItemName = GetLocalStr.RetrieveLocalizedString("BtnListViewItemName");
        public static string BtnListViewItemText = GetLocalStr.RetrieveLocalizedString("BtnListViewItemText");
        public static string BtnTreeViewDataName = GetLocalStr.RetrieveLocalizedString("BtnTreeViewDataName");
        public static string BtnTreeViewDataText = GetLocalStr.RetrieveLocalizedString("BtnTreeViewDataText");
        public static string BtnTreeViewCatName = GetLocalStr.RetrieveLocalizedString("BtnTreeViewCatName");
        public static string BtnTreeViewCatText = GetLocalStr.RetrieveLocalizedString("BtnTreeViewCatText");
        public static string BtnTreeViewItemName = GetLocalStr.RetrieveLocalizedString("BtnTreeViewItemName");
        public static string BtnTreeViewItemText = GetLocalStr.RetrieveLocalizedString("BtnTreeViewItemText");
        /// <summary>
        /// Keys are used exactly as spelled, including Lable and POF_lablabelX1Txt. Correcting a
        /// spelling here without renaming the resource entry makes the lookup return null.
        /// </summary>
        public static string LableStatusBarTxt = GetLocalStr.RetrieveLocalizedString("LableStatusBarTxt");
        public static string POF_lablabelX1Txt = GetLocalStr.RetrieveLocalizedString("POF_lablabelX1Txt");
        /// <summary>
        /// The key keeps the Foder spelling, and it is read in the same way as every other field in
        /// this class.
        /// </summary>
        public static string labRestoreDesFoder = GetLocalStr.RetrieveLocalizedString("labRestoreDesFoder");
        public static string labSelectDstFolder = GetLocalStr.RetrieveLocalizedString("labSelectDstFolder");
        public static string AR_Lable2Txt = GetLocalStr.RetrieveLocalizedString("AR_Lable2Txt"); 
        public static string AR_Lab3Txt = GetLocalStr.RetrieveLocalizedString("AR_Lab3Txt");
        public static string fmDataRestore = GetLocalStr.RetrieveLocalizedString("fmDataRestore");

        //Messages
        public static string NonActUserTxt = GetLocalStr.RetrieveLocalizedString("NonActUserTxt");
    }

    /// <summary>
    /// Define PowerReuse project treeview menu items
    /// </summary>
    public static class PRMenuItems
    {
        /// <summary>
        /// Each get constructs a new ButtonItem with the name first and the caption second. Two
        /// reads therefore give two separate objects, and an event handler or setting applied to
        /// one is not seen by another. Callers own each returned item.
        /// </summary>
        public static ButtonItem Copy
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnCopyName, UIStr.BtnCopyText); }
        }
        public static ButtonItem CreateCopies
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnCreateCopiesName, UIStr.BtnCreateCopiesText); }
        }
        public static ButtonItem Cut
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnCutName, UIStr.BtnCutText); }
        }
        public static ButtonItem Delete
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnDeleteName, UIStr.BtnDeleteText); }
        }
        public static ButtonItem Details
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnDetailsName, UIStr.BtnDetailsText); }
        }
        public static ButtonItem Edit
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnEditName, UIStr.BtnEditText); }
        }
        public static ButtonItem Export
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnExportName, UIStr.BtnExportText); }
        }
        public static ButtonItem ExportFile
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnExportFileName, UIStr.BtnExportFileText); }
        }
        public static ButtonItem ExportFiles
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnExportFilesName, UIStr.BtnExportFilesText); }
        }
        public static ButtonItem ExportProject
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnExportProjectName, UIStr.BtnExportProjectText); }
        }
        public static ButtonItem NewFiles
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnNewFilesName, UIStr.BtnNewFilesText); }
        }
        /// <summary>
        /// The underscores in New_Folder, New_Field, New_Item and Paste_Shortcut exist only in
        /// these property names. The UIStr fields they read have none.
        /// </summary>
        public static ButtonItem New_Folder
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnNewFolderName, UIStr.BtnNewFolderText); }
        }
        public static ButtonItem New_Field
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnNewFieldName, UIStr.BtnNewFieldText); }
        }
        public static ButtonItem New_Item
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnNewItemName, UIStr.BtnNewItemText); }
        }
        public static ButtonItem NewProject
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnNewProjectName, UIStr.BtnNewProjectText); }
        }
        public static ButtonItem LargeIcon
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnLargeIconName, UIStr.BtnLargeIconText); }
        }
        public static ButtonItem List
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnListName, UIStr.BtnListText); }
        }
        public static ButtonItem Import
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnImportName, UIStr.BtnImportText); }
        }
        public static ButtonItem ImportProject
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnImportProjectName, UIStr.BtnImportProjectText); }
        }
        public static ButtonItem InsertToDocument
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnInsertToDocumentName, UIStr.BtnInsertToDocumentText); }
        }
        public static ButtonItem Open
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnOpenName, UIStr.BtnOpenText); }
        }
        public static ButtonItem Paste
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnPasteName, UIStr.BtnPasteText); }
        }
        public static ButtonItem Paste_Shortcut
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnPasteShortcutName, UIStr.BtnPasteShortcutText); }
        }
        public static ButtonItem Rename
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnRenameName, UIStr.BtnRenameText); }
        }
        public static ButtonItem SmallIcon
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnSmallIconName, UIStr.BtnSmallIconText); }
        }
        public static ButtonItem Tile
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnTileName, UIStr.BtnTileText); }
        }
        public static ButtonItem View
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnViewName, UIStr.BtnViewText); }
        }
        public static ButtonItem Properties
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnPropertiesName, UIStr.BtnPropertiesText); }
        }

        // Project explorer List view part menu and menu items
        public static ButtonItem ListViewBlank
        {
            // Like every getter here, this one runs the UIStr lookups only once in total. After
            // initialization, each get costs just the ButtonItem construction.
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnListViewBlankName, UIStr.BtnListViewBlankText); }
        }
        public static ButtonItem ListViewItem
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnListViewItemName, UIStr.BtnListViewItemText); }
        }
        public static ButtonItem TreeViewData
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnTreeViewDataName, UIStr.BtnTreeViewDataText); }
        }
        public static ButtonItem TreeViewCat
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnTreeViewCatName, UIStr.BtnTreeViewCatText); }
        }
        public static ButtonItem TreeViewItem
        {
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnTreeViewItemName, UIStr.BtnTreeViewItemText); }
        }
        public static ButtonItem AddtoPrj
        {
            // The name comes from BtnImportName, so this item carries the same name as Import
            // while showing the add-to-project caption. A lookup by name cannot tell the two
            // apart.
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnImportName, UIStr.BtnAddtoPrjText); }
        }
        public static ButtonItem Close
        {
            // No Close name key is read, so the localized caption doubles as the item's name. That
            // name therefore changes with the UI language in effect when UIStr was initialized.
            get { return new DevComponents.DotNetBar.ButtonItem(UIStr.BtnCloseText, UIStr.BtnCloseText); }
        }                
    }
}
