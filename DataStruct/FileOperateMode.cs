/*
 * Names the file operations New through SaveAs, numbered 0 to 4.
 */
namespace DataStruct
{
	public enum FileOperateMode
	{
		New,
		Open,
		Close,
		Save,
		SaveAs,
	}

}
