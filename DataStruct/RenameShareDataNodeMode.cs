/*
 * Lists replace and rename choices for shared data nodes, numbered 0 to 4.
 */
namespace DataStruct
{
    public enum RenameShareDataNodeMode
    {
        ReplaceOneNodeExist,
        ReplaceAllNodeExist,

        ReplaceOneNodeNew,
        ReplaceAllNodeNew,

        RenameAllNode,
    }
}
