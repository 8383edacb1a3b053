namespace DataStruct
{
	public enum ProcessFormType
	{
		/// <summary>
		/// Fixed 0 and 1 select backup or restore processing.
		/// </summary>
		Data_Bakup = 0,
		Data_Restore = 1,

		// The names the callers of DataControlUtility.Restore use.
		NomalProcess = Data_Bakup,
		BackUp = Data_Bakup,
		ActiveProcess = Data_Restore,
		fromProjectManagement = Data_Restore,
		Restore = Data_Restore,
	}
}
