namespace DataStruct
{
    /// <summary>
    /// Turns a window's menu shortcut keys off while a label is being edited, and back on after.
    /// </summary>
    public interface IShortCutKeyManager
    {
        void EnableShortCutKey();
        void DisableShortCutKey();
    }
}
