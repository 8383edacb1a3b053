using System.Drawing;
using System.Windows.Forms;

namespace Project_Manager
{
    public partial class ProjectExplorer : System.Windows.Forms.Form
    {
        /// <summary>
        /// A click gives the tree or the list the focus, as Windows does: the commands act on the control that has it.
        /// Mono gives none to a window that no window manager activates again after a dialog has closed.
        /// </summary>
        private void FocusOnClick(object sender, MouseEventArgs e)
        {
            ((Control)sender).Focus();
        }

        /// <summary>
        /// Clearing a node's children moves the selection from a cleared child to that node without an AfterSelect, as
        /// Windows does; Mono would select the next nodes in the tree one after the other and raise AfterSelect for each.
        /// </summary>
        private void SelectParentBeforeClear(TreeNode Node)
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Parent == Node)
            {
                treeView1.AfterSelect -= new TreeViewEventHandler(treeView1_AfterSelect);
                treeView1.SelectedNode = Node;
                treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            }
        }

        /// <summary>
        /// Shows Msg for Duration milliseconds at the screen point Position.
        /// </summary>
        private void ShowToolTips(Point Position, string Msg, int Duration)
        {
            superTooltip1.Show(Msg, this, PointToClient(Position), Duration);
        }
    }
}
