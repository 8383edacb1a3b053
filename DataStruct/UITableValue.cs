/*
 * Carries table text as a string array; a default instance leaves Rows null.
 */
namespace DataStruct
{
    public struct UITableValue 
    {
        public string[] Rows;
    }
}
