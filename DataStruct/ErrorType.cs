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
        PathIsDiffWithProList,
        GeneralError,
        FileIsLittleThanPro,
        FileIsLargetThanPro,

        // The other spellings the callers use for the values above.
        NullType = UnkownError,
        FolderNotExist = GeneralError,
        ImportWithNewName = PathIsDiffWithProList,
        Import_Error = PathIsDiffWithProList,
        Upgrage_error = Lower2Higher,
    }
}
