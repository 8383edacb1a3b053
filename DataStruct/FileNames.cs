using System;

namespace DataStruct
{
	public static class FileNames
	{
		/// <summary>
		/// Define Config File 
		/// </summary>
		public const string SystemConfigXMLName = "SystemConfig.xml";							//Software config file
		/// <summary>
		/// Plain file names with no separator; the caller must supply one when joining to a folder.
		/// </summary>
		public const string ProjectListXMLName = "ProjectList.xml";								//Show in start form
		public const string ContentLibraryXMLName = "ContentLibrary.xml";								//Show in start form
		public const string DynamicDataXMLName = "DynamicData.xml";								//Dynamic data Index
		


		/// <summary>
		/// Define Backup Folder
		/// </summary>
		public const string ConfigurationBakupFolder = "\\Configuration\\";
		/// <summary>
		/// Backup folder names carry a backslash on both ends, so they go straight between a root
		/// path and a file name, e.g. root + "\\Projects\\" + name.
		/// </summary>
		public const string ProjectsBakupFolder = "\\Projects\\";
		public const string ContentLiberyBakupFolder = "\\ContentLibrary\\";


		/// <summary>
		/// Define Document Format File Name
		/// </summary>
		public const string ContentLibaryDataFolder = "\\ContentLibraryData";
		/// <summary>
		/// These start with a backslash but have no trailing one, so they are appended directly to
		/// a directory path without an extra separator.
		/// </summary>
		public const string DynamicDataIndexName = "\\DynamicDataIndex.xml";
		public const string DynamicDataFolder = "\\DynamicData Folder";
		public const string DynamicDatas = "\\DynamicDatas";

		/// <summary>
		/// Same leading-backslash form as the other folder names.
		/// </summary>
		public const string TempCLBackUpFolder = "\\TempBackUp";

	}
}
