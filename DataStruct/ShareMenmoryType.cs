/*
 * Names ten shared-memory identifiers with explicit values 1 through 10, so each member's number
 * stays fixed regardless of declaration order.
 */
namespace DataStruct
{
    public enum ShareMenmoryType
    {
        PowerReuseShareMenmory = 1,
        ProjectExplorerShareMenmory = 2,
        StartForm = 3,
        LibraryForm = 4,
        AddItemForm = 5,
        ItemEditor = 6,
        RenameDocument = 7,
        RenameNavButton = 8,
        FieldEditor = 9,
        FieldManager = 10,
    }
}
