/*
 * Names five list layouts; numbering differs from WinForms View, so map by name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FieldManager
{
    public enum ViewType
    {
        Details = 0,
        LargeIcon = 1,
        List = 2,
        SmallIcon = 3,
        Tile = 4
    }
}
