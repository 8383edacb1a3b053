namespace DataStruct
{
	public enum TableInsert
	{
		/// <summary>
		/// InsertTable is 0 and is the default.
		/// </summary>
		InsertTable,			//插入表格
		InsertRows,				//插入行
		InsertCells,			//插入单元格
		InsertColumns,			//插入列
	}
}
