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

		// The names the project service uses for the values above.
		New = CreateFiles,
		FromFiles = ImportFiles,
		Open = NullProject,
		// The explorer's name for adding new blank files to a project.
		AddFile = CreateFiles,
	}
}
