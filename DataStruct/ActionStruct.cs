namespace DataStruct
{
    /// <summary>
    /// The request and its answer passed to PRApplicationlib.PRService.ParseService: the caller sets ActionID,
    /// ActionState and ParameterData; the service sets ActionState, Result and Message.
    /// </summary>
    public class ActionStruct
    {
        public ActionID ActionID;
        public State ActionState;
        public object ParameterData;
        public object Result;
        public object Message;
    }
}
