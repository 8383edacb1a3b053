using System.Windows.Forms;
using DataStruct;
using DevComponents.DotNetBar.Controls;

namespace DataControlUtility.Controls
{
    public class PRDataGridView : DataGridViewX
    {
        private bool _IsUIDealOnly = false;

        public PRDataGridView()
        {
        }

        public bool IsUIDealOnly
        {
            get { return _IsUIDealOnly; }
            set { _IsUIDealOnly = value; }
        }

        /// <summary>
        /// When IsUIDealOnly is set, exactly one value-change notification is swallowed and the
        /// flag resets itself. Set it again before each UI-only edit.
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (!IsUIDealOnly)
            {
                base.OnCellValueChanged(e);
            }
            else
            {
                IsUIDealOnly = false;
            }
        }

        /// <summary>
        /// Only the last cell of the first added row is cleaned, and only when the row has two or
        /// more cells and holds a string. The cleaned value is written back before base handlers
        /// run.
        /// </summary>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            int cnt = this.Rows[e.RowIndex].Cells.Count;
            if (cnt > 1)
            {
                string v = this.Rows[e.RowIndex].Cells[cnt - 1].Value as string;
                if (v != null)
                {
                    PowerReuseUtilities.FiltrateCharacter(ref v);
                    PowerReuseUtilities.FiltrateControlCharacter(ref v);
                    this.Rows[e.RowIndex].Cells[cnt - 1].Value = v;
                }
            }
            base.OnRowsAdded(e);
        }
    }
}
