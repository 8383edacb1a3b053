namespace DataStruct
{
    /// <summary>
    /// The kind of a library item or field; its name is written into the library's XML and read back.
    /// </summary>
    public enum DataType
    {
        Text,
    }
}
