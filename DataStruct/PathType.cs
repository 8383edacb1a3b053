namespace DataStruct
{
	public enum PathType
	{
		None			= 0,
		NewPrjPath		= 1,			//	创建工程任务路径
		ImportPrjPath	= 2,			//	导入工程任务路径
		ExportPrjPath	= 3,			//	导出工程任务路径
		OpenDocPath		= 4,			//	打开工程文档路径
		BackupPath		= 5,			//	备份任务文档路径
		RestorePath		= 6,			//	恢复任务工档路径
		OpenPrjPath		= 7,			//	打开工程默认路径

		/// <summary>
		/// Not a path kind; equals the number of members before it, so it can size an array indexed
		/// by PathType (8 slots, 0 to 7).
		/// </summary>
		FileCount		= 8,			//	路径总数
		GlobalDoc		= 9,			//	the last Word#Excel#PowerPoint numbers of new documents

		// The names the services use for the paths above.
		NewProject		= NewPrjPath,
		ImportProject	= ImportPrjPath,
		ExportProject	= ExportPrjPath,
		openDocument	= OpenDocPath,
		Backup			= BackupPath,
		Restore			= RestorePath,
		OpenPrj			= OpenPrjPath,
		// ContentLibrary's backup and restore dialogs.
		BackupRestorePath	= BackupPath,
		LibraryDB_Folder	= RestorePath,
		// DataControlUtility's dialogs (New_Files' document counts, PM_Export's folders).
		NewOfficeRecord	= GlobalDoc,
		CurrentPath		= ExportPrjPath,
		UncompressPath	= ImportPrjPath,
	}
}
