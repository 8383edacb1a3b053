/*
 * Ten node commands numbered zero to nine, from Open through Properties.
 */
namespace FieldManager
{
    public enum NodeRightMenu
    {
        Open = 0,
        NewFolder = 1,
        NewItem = 2,
        Cut = 3,
        Copy = 4,
        Rename = 5,
        Delete = 6,
        Paste = 7,
        PasteShortcut = 8,
        Properties = 9
    }
}
