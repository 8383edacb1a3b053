/*
 * Two replace choices, where Step is 0 and All is 1.
 */
namespace DataStruct
{
	public enum ReplaceOption
	{
		Step,
		All,
	}
}
