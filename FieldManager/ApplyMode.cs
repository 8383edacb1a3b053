/*
 * Six values: None, accept or reject all or one, and Cancel.
 */
namespace FieldManager
{
    public enum ApplyMode
    {
        None = 0,
        AllAccept = 1,
        AllReject = 2,
        OneAccept = 3,
        OneReject = 4,
        Cancel = 5
    }
}
