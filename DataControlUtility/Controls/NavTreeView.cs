/*
 * Extends the WinForms TreeView with back, forward and up navigation over selected nodes, like a
 * browser. OnBeforeSelect records each user selection by pushing the node being left onto a
 * backward list and clearing the forward list. Backward, Forward and Up move nodes between the two
 * lists and set IsNavigating first, so the selection they cause is not recorded a second time.
 * After each change, NavigateTreeControl recomputes the three Can flags and raises
 * NavigationHandler so buttons can be enabled or disabled. A drag suspends recording, and the
 * selection from before the drag is put back when the mouse is released or the item is dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataControlUtility.Controls
{
    public class NavTreeView : TreeView, INavigation
    {
        #region Private Fields

        /// <summary>
        /// Multicast delegate behind NavigationHandler. It is null until a handler is added, which
        /// is why NavigateTreeControl checks it before invoking.
        /// </summary>
        private DlgNavigater onAction;
        /// <summary>
        /// Both lists are used as stacks whose last element is the most recent node, so Backward
        /// and Forward take from the end.
        /// </summary>
        List<TreeNode> BackwardNodes = null;
        List<TreeNode> ForwardNodes = null;

        #endregion

        #region Public Properties

        /// <summary>
        /// Public fields that every NavigateTreeControl call overwrites, so a value assigned from
        /// outside lasts only until the next selection or navigation.
        /// </summary>
        public bool CanBackward = false;
        public bool CanForward = false;
        public bool CanUp = false;

        public delegate void DlgNavigater(bool CanBackward, bool CanForward, bool CanUp);

        public event DlgNavigater NavigationHandler
        {
            add
            {
                onAction += value;
            }
            remove
            {
                onAction -= value;
            }
        }

        #endregion

        #region Control Parameters

        /// <summary>
        /// IsNavigating is set just before Backward, Forward or Up assign SelectedNode and is
        /// cleared in OnBeforeSelect, so that selection is not pushed as history. IsDragging
        /// suppresses recording from OnItemDrag until the drop or mouse-up.
        /// </summary>
        bool IsNavigating = false;
        bool IsDragging = false;
        TreeNode SelectedNodeBeforeDrag = null;
        TreeNode DraggingNode = null;
        #endregion


        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NavTreeView() 
        {
            BackwardNodes = new List<TreeNode>();
            ForwardNodes = new List<TreeNode>();
        }

        #endregion

        #region InitialNavigater

        /// <summary>
        /// 初始化导航快捷按钮的状态。
        /// </summary>
        public void InitialNavigater()
        {
            // Replaces both lists, discarding all history, before the flags are rebuilt from
            // scratch.
            BackwardNodes = new List<TreeNode>();
            ForwardNodes = new List<TreeNode>();

            CanBackward = false;
            CanForward = false;
            CanUp = false;

            if (SelectedNode != null && SelectedNode.Parent != null)
            {
                CanUp = true;
            }

            // Raises NavigationHandler so listeners see the reset state. CanUp is true only if a
            // non-root node is selected.
            NavigateTreeControl();
        }

        #endregion

        #region Internal Methods

        #region NavigateTreeControl

        /// <summary>
        /// 导航按钮事件函数。
        /// </summary>
        protected void NavigateTreeControl()
        {
            // The flags come fresh from the list counts and the current selection each time, and a
            // null list counts as empty.
            if (BackwardNodes != null && BackwardNodes.Count > 0)
            {
                CanBackward = true;
            }
            else
            {
                CanBackward = false;
            }

            if (ForwardNodes != null && ForwardNodes.Count > 0)
            {
                CanForward = true;
            }
            else
            {
                CanForward = false;
            }

            // Up is possible only when the selected node has a parent, so a root node or no
            // selection disables it.
            if (SelectedNode != null && SelectedNode.Parent != null)
            {
                CanUp = true;
            }
            else
            {
                CanUp = false;
            }

            if (onAction != null)
            {
                onAction(CanBackward, CanForward, CanUp);
            }
        }

        #endregion

        #endregion

        #region TreeViewer Event

        #region OnBeforeSelect

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Only user selections are recorded. For example, with A selected, clicking B pushes A
            // onto BackwardNodes and empties ForwardNodes.
            if (!IsNavigating && !IsDragging)
            {
                if (BackwardNodes == null)
                {
                    BackwardNodes = new List<TreeNode>();
                }

                if (SelectedNode != null) BackwardNodes.Add(SelectedNode);
                if (ForwardNodes != null) ForwardNodes.Clear();
            }

            // Reset here so that only the one selection caused by Backward, Forward or Up skips
            // recording.
            IsNavigating = false;

            // SelectedNode is still the node being left at this point, so the flags reflect it.
            // OnAfterSelect recomputes them with the new node.
            NavigateTreeControl();
            base.OnBeforeSelect(e);
        }

        #endregion
        
        #region OnAfterSelect

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            NavigateTreeControl();
            base.OnAfterSelect(e);
        }

        #endregion

        #region OnItemDrag

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            IsDragging = true;
            // Remembers the node that was selected when the drag began, so the drop or mouse-up
            // can put it back if the drag changed the selection.
            SelectedNodeBeforeDrag = SelectedNode;
            DraggingNode = e.Item as TreeNode;
            base.OnItemDrag(e);
        }

        #endregion

        #region OnDragDrop

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            IsDragging = false;
            base.OnDragDrop(drgevent);
            // Restores the pre-drag selection unless the dragged node was itself the selected one.
            // IsDragging is already false, so this reselection passes through OnBeforeSelect's
            // normal recording.
            if (SelectedNodeBeforeDrag != DraggingNode)
            {
                SelectedNode = SelectedNodeBeforeDrag;
            }
            SelectedNodeBeforeDrag = null;
            DraggingNode = null;
         }

        #endregion

        #region OnMouseUp

        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsDragging = false;
            // After a plain click with no drag, both fields are null and therefore equal, so
            // nothing is reselected.
            if (SelectedNodeBeforeDrag != DraggingNode)
            {
                SelectedNode = SelectedNodeBeforeDrag;
            }
            SelectedNodeBeforeDrag = null;
            DraggingNode = null;
            base.OnMouseUp(e);
        }

        #endregion

        #endregion

        #region Public Functions

        #region Backward Event

        /// <summary>
        /// 向后导航
        /// </summary>
        public void Backward()
        {
            // With no history, only the flags are refreshed and the event raised.
            if (BackwardNodes == null || BackwardNodes.Count < 1)
            {
                NavigateTreeControl();
                return;
            }

            // Example: BackwardNodes is [A, B] and C is selected. B is taken, C goes onto
            // ForwardNodes, BackwardNodes becomes [A] and B is selected.
            TreeNode n = BackwardNodes[BackwardNodes.Count - 1];

            // A null top entry returns without removing it, so both lists stay as they were.
            if (n == null)
            {
                NavigateTreeControl();
                return;
            }

            if (ForwardNodes == null) ForwardNodes = new List<TreeNode>();

            ForwardNodes.Add(SelectedNode);
            BackwardNodes.RemoveAt(BackwardNodes.Count - 1);

            // Set before assigning SelectedNode so that OnBeforeSelect neither pushes C again nor
            // clears ForwardNodes.
            IsNavigating = true;
            SelectedNode = n;
            NavigateTreeControl();
        }      

        #endregion

        #region Forward Event

        /// <summary>
        /// 向前导航
        /// </summary>
        public void Forward()
        {
            if (ForwardNodes == null || ForwardNodes.Count < 1)
            {
                NavigateTreeControl();
                return;
            }

            // Mirror of Backward: the newest forward entry is selected and the current node goes
            // back onto BackwardNodes.
            TreeNode n = ForwardNodes[ForwardNodes.Count - 1];

            if (n == null)
            {
                NavigateTreeControl();
                return;
            }

            if (BackwardNodes == null) BackwardNodes = new List<TreeNode>();

            BackwardNodes.Add(SelectedNode);
            ForwardNodes.RemoveAt(ForwardNodes.Count - 1);

            IsNavigating = true;
            SelectedNode = n;
            NavigateTreeControl();
        } 

        #endregion

        #region Up

        /// <summary>
        /// 向上级导航。
        /// </summary>
        public void Up()
        {
            if (SelectedNode == null || SelectedNode.Parent == null)
            {
                NavigateTreeControl();
                return;
            }

            TreeNode cn = SelectedNode;

            if (BackwardNodes == null) BackwardNodes = new List<TreeNode>();

            // Going up counts as a new navigation, as a user click does: the current node is
            // pushed onto the back history and the forward history is cleared.
            BackwardNodes.Add(cn);

            if (ForwardNodes != null){
                ForwardNodes.Clear();
            }

            IsNavigating = true;
            // Example: with A selected under Docs, A is pushed and Docs becomes selected. CanUp
            // then depends on whether Docs has a parent.
            SelectedNode = SelectedNode.Parent;
            NavigateTreeControl();
        }

        #endregion

        #endregion
       
    }
}
