/*
 * Supplies DotNetBar super tooltips with a screen rectangle for either a project tree node or a
 * data grid cell, and lets callers raise the tooltip's show and hide events. The constructor used
 * decides which fields are set, and ComponentRectangle reads them. A node gives a rectangle based
 * on its tree position, and a grid together with a cell gives the cell's on-screen area. The cell
 * branch runs last, so its result wins.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using DataStruct;
using System.Drawing;
using DevComponents.DotNetBar.Controls;

namespace DataControlUtility.Controls
{
    public class NodeSuperTooltipProvider : System.ComponentModel.Component , ISuperTooltipInfoProvider
    {
        #region Private Fields

        private System.ComponentModel.IContainer components = null;
        private TreeNode m_Node = null;
        private DataGridViewX m_DGVX = null;
        private DataGridViewCell m_Cell = null;

        #endregion

        #region Dispose Method

        /// <summary>
        /// components is assigned only in InitializeComponent, so unless that has run it is null
        /// and only the base disposal happens.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
      
        #region Constructor

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public NodeSuperTooltipProvider(TreeNode node)
        {
            m_Node = node;
        }

        /// <summary>
        ///  生成结构数据的超级提示。
        /// </summary>
        /// <param name="DGVX">DataGridViewX 控件</param>
        public NodeSuperTooltipProvider(DataGridViewX DGVX)
        {
            // With only the grid set, ComponentRectangle's cell branch does not run and an empty
            // rectangle is returned.
            m_DGVX = DGVX;
        }
        /// <summary>
        /// 生成结构数据单元格的超级提示。
        /// </summary>
        /// <param name="DGVX">DataGridViewX 控件</param>
        /// <param name="Cell">DatagridViewCell 单元格</param>
        public NodeSuperTooltipProvider(DataGridViewX DGVX, DataGridViewCell Cell)
        {
            m_DGVX = DGVX;
            m_Cell = Cell;
        } 

        #endregion

        #region Interface Implimentation

        #region DisplayTooltip

        public event EventHandler DisplayTooltip;

        #endregion

        #region Hide Method

        public event EventHandler HideTooltip;

        /// <summary>
        /// Raises HideTooltip, and does nothing when no handler is attached. Show does the same for
        /// DisplayTooltip.
        /// </summary>
        public void Hide()
        {
            if (HideTooltip != null)
                HideTooltip(this, new EventArgs());
        }
 
        #endregion

        #region Show Method

        public void Show()
        {
            if (DisplayTooltip != null)
                DisplayTooltip(this, new EventArgs());
        }      

        #endregion

        #region Property ComponentRect

        public Rectangle ComponentRectangle
        {
            get 
            {
                Rectangle r = new Rectangle();

                // Only PRTreenode instances are handled. A plain TreeNode or a null node leaves r
                // as an empty rectangle.
                PRTreenode projectNode = m_Node as PRTreenode;

                if (projectNode != null)
                {
                    if (projectNode.NodeType == PRNodeType.PRNT_Project)
                    {
                        // Project nodes get a zero-size rectangle at the screen origin. Node types
                        // other than Project and Category also stay empty.
                        r.Location = new Point(0, 0);
                    }
                    else if (projectNode.NodeType == PRNodeType.PRNT_Category)
                    {
                        r = m_Node.Bounds;

                        if (m_Node.TreeView != null)
                        {
                            // Bounds are in the TreeView's client coordinates, so they are
                            // converted to screen coordinates. A node not attached to a tree keeps
                            // its client-relative location.
                            r.Location = m_Node.TreeView.PointToScreen(r.Location);
                        }
                    }
                } 

                //对cell 进行处理
                if (m_Cell != null && m_DGVX != null)
                {
                    // With cutOverflow false, the rectangle covers the whole cell rather than only
                    // its visible part. It is relative to the grid and is converted to screen
                    // coordinates below.
                    r = m_DGVX.GetCellDisplayRectangle(m_Cell.ColumnIndex, m_Cell.RowIndex, false);

                    r.Location = m_DGVX.PointToScreen(r.Location);
                }


                return r;    
            }           
        }

        #endregion

        #endregion

    }
}
