using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace Szamlazo
{
    /// <summary>
    /// A DataGridView subclass that draws borders around cells that belong together and
    /// visually removes adjacent duplicate values in highlighted columns.
    /// </summary>
    class ExtendedCollapsibleGridView : ExtendedGridView
    {
        public string GoverningCollapseColumn;
        public List<string> CollapseColumns = new List<string>();

        public ExtendedCollapsibleGridView() { }
        /// <summary>
        /// Blanks a collapse-column cell when the governing column repeats the previous row's
        /// value, so every collapse column merges by the same key.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs args)
        {
            base.OnCellFormatting(args);
            if (!CollapseColumns.Contains(Columns[args.ColumnIndex].Name)) return;
            // The header row and row 0 have no previous row to compare against.
            if (args.RowIndex < 1) return;

            //if we are on the first col of the cell block (as defined by the first column) and the value of the
            //current and previous cells ARE equal, set the current row's value to "" to create a collapsed effect
            if (IsRepeatedGoverningCellValue(args.RowIndex, args.ColumnIndex))
            {
                args.Value = string.Empty;
                //remove tooltip as well
                Rows[args.RowIndex].Cells[args.ColumnIndex].ErrorText = "";
                // Stops the grid from formatting the blanked value any further.
                args.FormattingApplied = true;
            }
        }

        /// <summary>
        /// GoverningCollapseColumn must name an existing column. Equal boxed values are separate
        /// references, so the string comparison is what matches them. A null next to a non-null
        /// never matches.
        /// </summary>
        private bool IsRepeatedGoverningCellValue(int rowIndex, int colIndex)
        {
            DataGridViewCell currentCell = Rows[rowIndex].Cells[GoverningCollapseColumn];
            DataGridViewCell previousCell = Rows[rowIndex - 1].Cells[GoverningCollapseColumn];
            if (currentCell.Value == previousCell.Value
                //case sensitive string compare
                || (currentCell.Value != null && previousCell.Value != null
                    && currentCell.Value.ToString() == previousCell.Value.ToString()
                )
            )
                return true;

            return false;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs args)
        {
            base.OnCellPainting(args);

            //remove bottom border
            //even cells with a border override because that's what we want
            args.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            //the following condition indicates that we are about to paint a column that is to be collapsed
            //so we first ensure the BG color is always white (otherwise it's gray in places)
            if (args.ColumnIndex >= 0 && CollapseColumns.Contains(Columns[args.ColumnIndex].Name))
                args.CellStyle.BackColor = Color.White;

            //we are either on the first row (fixed header row) or at the beginning
            //of the second row because we want to collapse from the second row on
            if (args.RowIndex < 1 || args.ColumnIndex < 0)
                return; //no top border

            //if we are on the first col of the cell block (as defined by the first column) and the values of the
            //current and previous cells ARE equal, remove the top border and let bottom border override
            if (IsRepeatedGoverningCellValue(args.RowIndex, args.ColumnIndex))
            {
                args.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                return; //we don't want the default top border (unless current is data grid border)
            }
            else //else we are starting a new block where the values are different so we draw the default top border
                args.AdvancedBorderStyle.Top = AdvancedCellBorderStyle.Top; //the default top border of style BorderStyle
        }
    }
}
