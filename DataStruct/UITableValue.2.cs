/*
 * Holds table rows as a string array, and Rows stays null until it is assigned.
 */
namespace DataStruct
{
	public struct UITableValue
	{
		public string[] Rows;
	}
}
