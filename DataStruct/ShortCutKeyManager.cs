using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace DataStruct
{
    /// <summary>
    /// Keeps the shortcuts of the given buttons, so that typing Ctrl+X/C/V in a label edit box
    /// edits the text instead of running the buttons.
    /// </summary>
    public class ShortCutKeyManager : IShortCutKeyManager
    {
        private readonly ButtonItem[] Buttons;
        private readonly Dictionary<ButtonItem, List<eShortcut>> Saved = new Dictionary<ButtonItem, List<eShortcut>>();

        public ShortCutKeyManager(params ButtonItem[] buttons)
        {
            Buttons = buttons;
        }

        public void DisableShortCutKey()
        {
            foreach (ButtonItem button in Buttons)
            {
                if (button == null || Saved.ContainsKey(button)) continue;
                Saved[button] = new List<eShortcut>(button.Shortcuts);
                button.Shortcuts.Clear();
            }
        }

        public void EnableShortCutKey()
        {
            foreach (KeyValuePair<ButtonItem, List<eShortcut>> pair in Saved)
                foreach (eShortcut key in pair.Value) pair.Key.Shortcuts.Add(key);
            Saved.Clear();
        }
    }
}
