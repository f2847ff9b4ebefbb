/*
 * Passes the Minimum, Maximum and ThousandsSeparator settings of a numeric grid column to its
 * NumericCell template and to each row's cell. The bounds go through SetBounds, so changing them
 * on the column leaves stored values as they are, unlike a cell's own Minimum or Maximum setter,
 * which clamps.
 */
using System;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// A grid column of NumericCell cells. Minimum, Maximum and ThousandsSeparator set on the
    /// column go to its cell template and to the cells already in the column.
    /// </summary>
    public class NumericColumn : DataGridViewColumn
    {
        public NumericColumn()
            : base(new NumericCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Template casts CellTemplate to NumericCell, so any other cell type is refused
                // here; null passes through.
                if (value != null && !(value is NumericCell))
                {
                    throw new InvalidCastException("A NumericColumn csak NumericCell cellát tartalmazhat.");
                }
                base.CellTemplate = value;
            }
        }

        private NumericCell Template
        {
            get { return (NumericCell)CellTemplate; }
        }

        public double Minimum
        {
            get { return Template.Minimum; }
            set
            {
                Template.SetBounds(value, Template.Maximum);
                ForEachCell(c => c.SetBounds(value, c.Maximum));
            }
        }

        public double Maximum
        {
            get { return Template.Maximum; }
            set
            {
                Template.SetBounds(Template.Minimum, value);
                ForEachCell(c => c.SetBounds(c.Minimum, value));
            }
        }

        public bool ThousandsSeparator
        {
            get { return Template.ThousandsSeparator; }
            set
            {
                Template.ThousandsSeparator = value;
                ForEachCell(c => c.ThousandsSeparator = value);
                // Repaints the column so every cell redraws its text with or without group
                // separators.
                if (DataGridView != null)
                {
                    DataGridView.InvalidateColumn(Index);
                }
            }
        }

        private void ForEachCell(Action<NumericCell> action)
        {
            // A column not yet in a grid changes only its template; rows added later get cloned
            // copies of it.
            if (DataGridView == null)
            {
                return;
            }
            DataGridViewRowCollection rows = DataGridView.Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                // SharedRow reads each row without unsharing it, so a cell shared by several rows
                // is updated once for all of them.
                NumericCell cell = rows.SharedRow(i).Cells[Index] as NumericCell;
                if (cell != null)
                {
                    action(cell);
                }
            }
        }
    }
}
