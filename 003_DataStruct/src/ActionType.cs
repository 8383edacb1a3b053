namespace DataStruct
{
    /// <summary>
    /// What to do with a file that exists already, and how an operation ended.
    /// </summary>
    public enum ActionType
    {
        None,
        NonAction,
        Skip,
        Rename,
        Copy,
        Overwrite,
        Success,
        PartSuccess,
        Failed,
        InfoMsg,
        Cancel,
        Confirm,
        Force,
        NoAction,
        ResultYes,
        DropEffect,
    }
}
