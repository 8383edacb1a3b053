namespace DataStruct
{
	public enum NewProjectType
	{
		/// <summary>
		/// Starts at 1, so default 0 is no project type.
		/// </summary>
		CreateFiles = 1,
		ImportFiles = 2,
		NullProject = 3,
	}
}
