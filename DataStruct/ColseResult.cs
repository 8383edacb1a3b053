namespace DataStruct
{
    /// <summary>
    /// How closing the files that are not in the project ended.
    /// </summary>
    public enum ColseResult
    {
        Closed,
        IOOccupied,
        UserCanceled,
    }
}
