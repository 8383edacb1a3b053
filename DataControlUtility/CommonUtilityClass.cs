using System.Collections;
using DataStruct;
using PRApplicationlib;

namespace DataControlUtility
{
    /// <summary>
    /// The remembered folders and values of the dialogs (kept in the system configuration through the
    /// service) and the name check they share.
    /// </summary>
    public static class CommonUtilityClass
    {
        /// <summary>
        /// The saved value of the path kind, or "" when there is none.
        /// </summary>
        public static string SendPathAction(PathType Type)
        {
            ActionStruct Acs = new ActionStruct();
            Acs.ActionID = ActionID.GetConfigPath;
            Acs.ActionState = State.Request;
            Acs.ParameterData = Type;
            new PRService().ParseService(ref Acs);
            string Value = Acs.ActionState == State.Success ? Acs.Result as string : null;
            return Value ?? "";
        }

        /// <summary>
        /// Saves the value of the path kind.
        /// </summary>
        public static void SendPathAction(PathType Type, string Value)
        {
            ActionStruct Acs = new ActionStruct();
            Acs.ActionID = ActionID.SetConfigPath;
            Acs.ActionState = State.Request;
            Acs.ParameterData = new ArrayList { Type, Value };
            new PRService().ParseService(ref Acs);
        }

        /// <summary>
        /// True when Name holds none of the characters a file name cannot hold.
        /// </summary>
        public static bool CheckForbidChar(string Name)
        {
            return Name == null || Name.IndexOfAny(ContentLibraryUtility.forbidChar) < 0;
        }
    }
}
