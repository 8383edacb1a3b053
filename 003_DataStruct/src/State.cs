namespace DataStruct
{
    /// <summary>
    /// NotExecute is 0, so unset state fields read as not executed.
    /// </summary>
    public enum State
    {
        NotExecute,
        Executing,
        ExecuteError,
        ExecuteFinished,
    }
}
