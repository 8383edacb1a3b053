/*
 * Three XML source kinds, numbered 0, 1 and 3.
 */
namespace DataStruct
{
    public enum SourceXmlType
    {
        Application,
        Library,
        /// <summary>
        /// Set explicitly to 3, so no member of this enum has the value 2.
        /// </summary>
        Dynamic = 3
    }
}
