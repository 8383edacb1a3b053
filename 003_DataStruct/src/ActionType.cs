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
        Success,
        PartSuccess,
        Failed,
        InfoMsg,
        Cancel,
        Confirm,

        // The other spellings of the values above: the services answer a copy, cut or export with NonAction (no name
        // clash), Skip, Copy (overwritten) or Rename; the project explorer reads the same answers as None, NoAction,
        // Force and ResultYes, and a skipped drop (the source stays) as DropEffect.
        NonAction = None,
        NoAction = Skip,
        Force = Copy,
        ResultYes = Rename,
        DropEffect = Skip,
    }
}
