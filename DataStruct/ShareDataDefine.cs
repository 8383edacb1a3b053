using System;
using System.Windows.Forms;

namespace DataStruct
{
	/// <summary>
	/// Values start at 1, so default 0 matches no member.
	/// </summary>
	public enum ShareMenmoryType
	{
		PowerReuseShareMenmory = 1,
		ProjectExplorerShareMenmory = 2,
		StartForm = 3,
		LibraryForm = 4,
		AddItemForm = 5,
		ItemEditor = 6,
		RenameDocument = 7,			//	文档重命名
		RenameNavButton = 8,		//	导航栏按钮重命名
		FieldEditor = 9,
		FieldManager = 10,
		ShareMemoryPE = ProjectExplorerShareMenmory,		//	the explorer's window handle
		OpenDataMappFile = PowerReuseShareMenmory,	//	the main window's handle
	}


	//组件需要的参数
	/// <summary>
	/// 文档数据参数结构
	/// </summary>
	public struct ShareDataParam
	{
		/// <summary>
		/// Identifier of the data item the component asks for.
		/// </summary>
		public int DataID;					//需要得到的数据id
	}

	/// <summary>
	/// 数据操作模式，当确定是数据后，数据交给OfficeDocument或者数据中心
	/// </summary>
	public enum ShareDataOperatorMode
	{
		/// <summary>
		/// None is first, so a default value means no operation.
		/// </summary>
		None,											//没有数据需要操作
		EditSpineItem,									//编辑脊柱数据
		DeleteSpineCategory,							//执行删除脊柱
		DeleteSpineItem,
		GetAllData,										//获取spine数据，用于树目录
		AddToLibrary,									//add a library object
		AddSpineCategory,								//add data
		AddSpineItem,									//add data
		//以下是camp数据
		ReplaceOneCategoryExist,
		ReplaceAllCategoryExist,

		ReplaceOneCategoryNew,
		ReplaceAllCategoryNew,

		RenameAllCategory,
		ReplaceOneItemExist,
		ReplaceAllItemExist,

		ReplaceOneItemNew,
		ReplaceAllItemNew,

		RenameAllItem,

		AddRefItem,						//在目录指向页面中选择了 常用数据
		AddRefCategory,

		GetCategoryInfoList,
		GetItemInfoList,
		EditSpineItemSummary,

		ShowLibraryData,				//show library data element

		SearchItemData,					// search item data
		StopSearchItemData,				// stop search item data
		FindItemRepeat,

		EditItem,						// edit item

		/// <summary>
		/// Values are implicit, so inserting a member shifts every later value.
		/// </summary>
		GetAbsolutePath,				// Get Global Absolute Path

		AddSpineItem2003Std,			// Add Spine Data For Office2003

		CheckOfficeVersion,				// Check Office Version

		UpgradeItem,					// Upgrade Item

		ClearAllData,					// Clear All Data

		AddSpineItem_2000,				// Add Spine Data For Office2000 (the summary becomes the item file)
		DragItem,						// Drag Item (accepted, nothing done)
		EditItem1,						// edit item by CL_EditItem (EditItem above is the switch's CL_EditSpineItem)
		Delete,							// delete a category or an item, whichever the parameter holds
		// FieldManager's names for its ShareDataOperator requests: kept apart from the library's names of the
		// same requests, so PRService can send them to the project's fields (it passes on AddRefItem, AddSpineItem,
		// DeleteSpineItem, AddSpineCategory, AddRefCategory, DeleteSpineCategory).
		ItemCopy, RefuseItemCopy, ItemDelete, CategoryCopy, CategoryCut, CategoryDelete,

		// The names ContentLibraryService.CL_ShareDataManager switches on, and the names the windows send,
		// for the operations above.
		AddNode = AddSpineCategory, NewFolder = AddSpineCategory, CreateCategory = AddSpineCategory,
		CreateField = AddSpineCategory, NEW = AddSpineCategory, ForInsertTreeViewCategory = AddSpineCategory,
		CopyArchive = AddSpineCategory,
		RefAddNode = AddRefCategory, ForInsetTreeViewCutCategory = AddRefCategory,
		CreateGlobalCategory = AddRefCategory,
		RefAddItem = AddRefItem, ForInsertTreeViewItem = AddRefItem, CollectionCopy = AddRefItem,
		CreateShortcut = AddRefItem,
		AddItem = AddSpineItem, EditAddData = AddSpineItem, CopyItem = AddSpineItem,
		AddDataNode = AddSpineItem, InsertXMLData = AddSpineItem, ForLoadNodeTree = AddSpineItem,
		AddSpineItem_2003Std = AddSpineItem2003Std, AddDataNodeIncludeFile = AddSpineItem2003Std,
		AddNewDataToCL = AddSpineItem2003Std,
		LowerVersionInsertTo2000 = AddSpineItem_2000,
		DeleteNode = DeleteSpineCategory, DeleteCategory = DeleteSpineCategory, RemoveFolder = DeleteSpineCategory,
		ForDeleteTreeViewCategory = DeleteSpineCategory,
		DeleteItem = DeleteSpineItem, ForDeleteTreeViewItem = DeleteSpineItem,
		DELETE = DeleteSpineItem,
		Normal_Configure = EditItem,
		GetAllShareData = GetAllData, LoadContentLibraryTreeView = GetAllData, GetLibraryInfo = GetAllData,
		Get_Folder_Device = GetAllData, LoadToTreeNode = GetAllData,
		RenameNode = RenameAllCategory, ForRenameTreeNode = RenameAllCategory, UpdateCategory = RenameAllCategory,
		ModifyCategoryName = RenameAllCategory, ChangeCategoryNodeText = RenameAllCategory,
		MODIFY_OFFICE2007NAVIGATIONBUTTONNAME = RenameAllCategory,
		RenameItem = RenameAllItem, UpdateNodeText = RenameAllItem, ModifyItemContentProperty = RenameAllItem,
		Rename = RenameAllItem, Edit_TreeNode = RenameAllItem,
		FindItem = FindItemRepeat, CheckRepeatOpinionText = FindItemRepeat, ModifyItemName = FindItemRepeat,
		DuplicateNameCheck = FindItemRepeat,
		RunSearch = SearchItemData, FM_GETCOUNT = SearchItemData,
		StopSearach = StopSearchItemData, FM_POSTSTOP = StopSearchItemData,
		ReplaceAllLinkedNode = ReplaceAllCategoryExist, ReplaceAllLinkedItem = ReplaceAllItemExist,
		ReplaceAllNode = ReplaceAllCategoryNew, ReplaceAllItem = ReplaceAllItemNew,
		ReplaceOneLinkedNode = ReplaceOneCategoryExist, ReplaceOneLinkedItem = ReplaceOneItemExist,
		ReplaceOneNode = ReplaceOneCategoryNew, ReplaceOneItem = ReplaceOneItemNew,
		GetCatInfoList = GetCategoryInfoList, EditItemSummary = EditSpineItemSummary, ShowShareData = ShowLibraryData,
		OfficeVer = CheckOfficeVersion, CLClear = ClearAllData,
	}
}
