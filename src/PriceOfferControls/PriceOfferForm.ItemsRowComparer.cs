/*
 * Compares two DataGridViewRow objects by the text of their group cell, then by the entryid cell
 * as an integer. The result's sign flips for descending order. Any other object type throws
 * InvalidCastException when it is cast.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Szamlazo.PriceOfferControls
{
    public partial class PriceOfferForm : ExtendedForm
    {
        private class itemsRowComparer : IComparer
        {
            static int sortOrderModifier = 1;
            public itemsRowComparer(System.Windows.Forms.SortOrder sortOrder)
            {
                // Descending sets -1 and Ascending sets 1; the value multiplies every Compare
                // result.
                if (sortOrder == System.Windows.Forms.SortOrder.Descending) sortOrderModifier = -1;
                else if (sortOrder == System.Windows.Forms.SortOrder.Ascending) sortOrderModifier = 1;
            }
            public int Compare(object x, object y)
            {
                DataGridViewRow dgvrow1 = (DataGridViewRow)x;
                DataGridViewRow dgvrow2 = (DataGridViewRow)y;

                int compareResult = String.Compare(Convert.ToString(dgvrow1.Cells["group"].Value), Convert.ToString(dgvrow2.Cells["group"].Value));
                // Rows in the same group, e.g. entryid 4 and 9, stay in insertion order.
                if (compareResult == 0) compareResult = Convert.ToInt32(dgvrow1.Cells["entryid"].Value).CompareTo(Convert.ToInt32(dgvrow2.Cells["entryid"].Value));

                return compareResult * sortOrderModifier;
            }
        }
    }
}
