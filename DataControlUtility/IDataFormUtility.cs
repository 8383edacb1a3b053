using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OfficeContainer;
using PRApplicationlib;

namespace DataControlUtility
{
    /// <summary>
    /// Answer choices for applying a decision to one item or to all remaining items, or cancelling.
    /// </summary>
    public enum ApplyMode
    {
        None,
        AllAccept,
        AllReject,
        OneAccept,
        OneReject,
        Cancel,

        // ContentLibrary's names: a paste copies the item (deep copy) or links it (duplicate); a folder copy
        // takes every item.
        PasteOverlay = OneReject,
        ApplyMode_CopyToNode = OneReject,
        DuplicateOverlay = OneAccept,
        Copy = AllAccept,
        ApplyMode_Duplicate = AllAccept,
    }

    public enum EventType
    {
        isError,
        isFinish,
        Unknown
    }


    public enum TextOperateMode
    {
        None,
        Cut,
        Copy
    }

    public enum TreeNodeOperate
    {
        None,
        Cut,
        Copy,

        // ContentLibrary's names for the same three states.
        NON = None,
        Default = None,
        TypeDefaultNode = None,
        CutOperate = Cut,
        TypeCutNode = Cut,
        CopyOperate = Copy,
        TypeCopyNode = Copy,
        Paste = Copy,
    }

    public enum ViewType
    {
        Details,
        LargeIcon,
        List,
        SmallIcon,
        Tile,
        Icons,

        Detail = Details,
    }

    // Delegate for download completion
    public delegate void DownloadCompleteHandler(byte[] dataDownloaded);

    // Delegate for download progress
    public delegate void DownloadProgressHandler(int bytesRead, int totalBytes);

    // Delegate for download errors
    public delegate void DownloadErrorHandler(string ErrorMsg);

    /// <summary>
    /// Operations that a data form offers on its tree nodes, bound to a window handle, a tree view,
    /// a list view and an office container.
    /// </summary>
    public interface IDataFormUtility
    {
        void InitialDataForm(IntPtr DataFormHandle, TreeView DataTreeView, ListView DataListView, OfficeContainer.OfficeContainer OfficeC);

        void ShowPreview();

        void ShowPreview(TreeNode TargetNode);

        void RefreshItem(TreeNode TargetNode);

        /// <summary>
        /// Returns whether the item was added.
        /// </summary>
        bool AddItem(TreeNode TargetNode);

        void OpenItem(TreeNode TargetNode);

        bool DeleteItem(TreeNode TargetNode);

        /// <summary>
        /// Copy items
        /// </summary>
        void CopyItem(TreeNode TargetNode);

        /// <summary>
        /// Cut items
        /// </summary>
        void CutItem(TreeNode TargetNode);

        /// <summary>
        /// Paste items
        /// </summary>
        /// <param name="TargetNode">Target node</param>
        bool PasteItem(TreeNode TargetNode);

        /// <summary>
        /// Move items to a node
        /// </summary>
        /// <param name="OriginalNode">Origin node</param>
        /// <param name="TargetNode">Target node</param>
        /// <returns>Result of operating</returns>
        bool MoveItem(TreeNode OriginalNode, TreeNode TargetNode);
    }
}
