/*
 * Application is 0 and Library is 1, while Dynamic is set to 3, so no member takes 2.
 */
namespace DataStruct
{
	public enum SourceXmlType
	{
		Application,
		Library,
		Dynamic = 3,

	}
}
