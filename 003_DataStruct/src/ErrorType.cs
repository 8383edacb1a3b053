namespace DataStruct
{
    public enum ErrorType
    {
        /// <summary>
        /// UnkownError is 0 and is the default value.
        /// </summary>
        UnkownError,
        ProjectHasDelete,
        Lower2Higher,
        Higher2Lower,
    }
}
