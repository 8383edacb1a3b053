namespace DataStruct
{
    /// <summary>
    /// What the selection in a document holds.
    /// </summary>
    public enum DocumentContentType
    {
        NoneType,
        Unknow,
        Empty,
        TextOnly,
        Range,
        Cell,
        Shape,
        Table,
        ContentControl,
    }
}
