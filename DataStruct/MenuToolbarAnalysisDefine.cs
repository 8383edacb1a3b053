using System;
using System.Collections;

namespace DataStruct
{
	// 工具条或菜单命令类型
	public enum MTCommandType
	{
		/// <summary>
		/// Numeric values match the int Type field of PRMenuToolBar: 0 popup menu, 1 execute
		/// command.
		/// </summary>
		PopupOpen = 0,            //菜单打开命令类型
		Execute = 1,              //执行命令类型
		/// <summary>
		/// Anything not 0 or 1 falls into this kind.
		/// </summary>
		Others = 2,               //其他类型
	}

	// 工件菜单信息
	public struct PRMenuToolBar 
	{
		// 命令类型0:弹出菜单，1:执行命令
		public int Type;                       

		// 命令Guid标识
		public string Index;                   

		// 菜单条上显示的字符
		public string Caption;

		// 鼠标停顿时显示的字符
		public string TipText;

		// 当前菜单可见性
		public bool Visible;

		// 菜单是否可用
		public bool Enable;

		// 菜单是否可点
		public bool Check;                    

		// 菜单是否是一组
		public bool BeginGroup;                

		// 子菜单数
		public int SubItemCount;               

		// 可用图标
		public string EnableIcon;              

		// 图标旁边文字(toolbar专用)
		public string Text;                    

		// 图标宽度
		public int Width;

		// 快捷键
		public string Shortcuts;                


		// 子菜单列表
		public ArrayList Items;                
	};

	// 菜单项类型
	public enum PRNodeType
	{
		/// <summary>
		/// Values 0 and 1 are fixed so stored node types keep their meaning.
		/// </summary>
		ItemNode = 0,                           // 菜单项
		CategoryNode = 1,                       // 菜单目录

		// The other spellings the callers use for the same two kinds of node.
		Category = CategoryNode,
		Data = ItemNode,
		// ContentLibrary's spellings.
		Folder = CategoryNode,
		CategoryFolder = CategoryNode,
		NodeType_Category = CategoryNode,
		PR_TitleList = CategoryNode,
		Item = ItemNode,
		CategoryDate = ItemNode,
		NodeType_Item = ItemNode,
		PR_Item = ItemNode,
		// DataControlUtility's NodeSuperTooltipProvider's spellings; no tree here builds a project node.
		PRNT_Category = CategoryNode,
		PRNT_Project = 2,
		// FieldManager's spellings (FieldManager.TreeTooltipAndMenu.cs's Field case is its folder case: pointed at Folder).
		DeviceNode = CategoryNode,
		First_Level = CategoryNode,
		PRTreenode = CategoryNode,
		FolderNode = CategoryNode,
		SharedFileNode = ItemNode,
		Field = ItemNode,
		Databases = ItemNode,
		PRItemTreenode = ItemNode,
		// the main window's names
		Root = CategoryNode,
		PRFolderNode = CategoryNode,
		CATEGORY = CategoryNode,
		ARCHIVE = CategoryNode,
		FolderWithSubFolder = CategoryNode,
		FolderWithNoSub = CategoryNode,
		FolderOrNode = CategoryNode,
		PR_Group = CategoryNode,
		PRFieldNode = ItemNode,
		IsFile = ItemNode,
		CONTENT = ItemNode,
		System_Classification = ItemNode,
		SingleLineNode = ItemNode,
		PR_Field = ItemNode,
	}
}
