namespace DataStruct
{
    /// <summary>
    /// Values are implicit from 0 by order, and ShowTemplet is the default.
    /// </summary>
    public enum ShowPreVariety
    {
        ShowTemplet,
        InsertFile,
        Reset,
        Refresh
    }
}
