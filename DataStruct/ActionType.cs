namespace DataStruct
{
    /// <summary>
    /// What to do with a file that exists already, and how an operation ended.
    /// </summary>
    public enum ActionType
    {
        None,
        Skip,
        Rename,
        Copy,
        Overwrite,
        Cancel,
        Confirm,

        // The other spellings of the values above: the services answer a copy, cut or export with NonAction (no name
        // clash), Skip, Copy (overwritten) or Rename; the project explorer reads the same answers as None, NoAction,
        // Force and ResultYes, the main window's exports as Success, Failed, PartSuccess and InfoMsg, and a skipped drop
        // (the source stays) as DropEffect.
        NonAction = None,
        NoAction = Skip,
        Force = Copy,
        ResultYes = Rename,
        Success = None,
        Failed = Skip,
        PartSuccess = Copy,
        InfoMsg = Rename,
        DropEffect = Skip,
    }
}
