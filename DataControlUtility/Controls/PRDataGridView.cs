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
        /// A row is added when the user types into the blank row, as on Windows (where the typed cell is dirty when
        /// UserAddedRow is raised). Mono raises it as soon as the current cell enters the blank row (and UserDeletedRow
        /// when it leaves it again, which then finds no field there): that one is dropped. Mono still reads the blank
        /// row as empty while the value typed into it is stored (the window skips that change); it then appends the
        /// next blank row and moves to it, so the row is added as the current cell leaves it, and the typed value is
        /// stored again (over the name the new field got).
        /// </summary>
        private DataGridViewCellValidatingEventArgs TypedIntoBlankRow;

        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (IsCurrentCellDirty)
            {
                base.OnUserAddedRow(e);
            }
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            TypedIntoBlankRow = !e.Cancel && Rows[e.RowIndex].IsNewRow && !string.IsNullOrEmpty(e.FormattedValue as string) ? e : null;
        }

        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            if (TypedIntoBlankRow != null && TypedIntoBlankRow.RowIndex == e.RowIndex && !Rows[e.RowIndex].IsNewRow)
            {
                DataGridViewCell Typed = Rows[e.RowIndex].Cells[TypedIntoBlankRow.ColumnIndex];
                object Value = Typed.Value;
                base.OnUserAddedRow(new DataGridViewRowEventArgs(Rows[NewRowIndex]));
                if (Equals(Typed.Value, Value))
                {
                    OnCellValueChanged(new DataGridViewCellEventArgs(Typed.ColumnIndex, e.RowIndex));
                }
                else
                {
                    Typed.Value = Value;
                }
            }
            TypedIntoBlankRow = null;
            base.OnRowLeave(e);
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
