namespace DataStruct
{
	public enum ProcessFormType
	{
		/// <summary>
		/// Fixed 0 and 1 select backup or restore processing.
		/// </summary>
		Data_Bakup = 0,
		Data_Restore = 1,
	}
}
