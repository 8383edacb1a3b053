/*
 * Defines the enums that label cut sources, paste modes, list view styles, selection kinds, tree
 * node levels and context menu entries, plus a refresh delegate that takes two integers.
 */
using System.Collections.Generic;

namespace Project_Manager
{
    #region "枚举"
    /// <summary>
    /// None means nothing was cut, and the other values tell whether the cut came from the tree
    /// view or the list view.
    /// </summary>
    public enum CutType
    {
        None = 0,
        fromTView = 1,
        fromLView = 2
    }
    /// <summary>
    /// The default zero value, NullOperation, means nothing is to be pasted.
    /// </summary>
    public enum CutOrCopy
    {
        NullOperation = 0,
        Copy = 1,
        Cut = 2 ,
        CopyProject = 3
    }
    public enum ViewType
    {
        Details = 0,
        LargeIcon = 1,
        List = 2,
        SmallIcon = 3,
        Tile = 4
    }
    public enum SelectedType
    {
        TreeNode = 0,
        listViewItem = 1,
        Other = 2
    }
    /// <summary>
    /// None has the value 3, after the three named levels, so it never matches the root's 0.
    /// </summary>
    public enum TViewNodeLeve
    {
        RootNode = 0,
        ProjectNode = 1,
        FileNode = 2,
        None = 3
    }
    public enum DocRightMenu
    {
        Cut = 0,
        Copy = 1,
        Rename = 2,
        Export = 3,
        Remove= 4
    }
    public enum ProRightMenu
    {
        Import = 0,
        ExportProject = 1,
        ExportFiles = 2,
        Rename = 3,
        Paste = 4,
        Delete = 5,
        New= 6
    }
    #endregion
    #region "委托"
    public delegate void RefreshDelegate(int aa, int bb);
    #endregion
}
