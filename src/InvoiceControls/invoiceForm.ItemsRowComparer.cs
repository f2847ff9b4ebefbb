/*
 * Orders invoice item grid rows by the text of their group cell, then by their numeric entryid
 * cell, with the result reversed when built for descending order.
 */
using System;
using System.Media;
using System.Net.Mail;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using QRCoder;
using Szamlazo;

namespace Szamlazo.InvoiceControls
{
    public partial class invoiceForm : ExtendedForm
    {
        private class itemsRowComparer : IComparer
        {
            /// <summary>
            /// Static, so every instance shares it; constructing with SortOrder.None keeps whatever
            /// value the last construction set.
            /// </summary>
            private static int sortOrderModifier = 1;

            #region IComparer Members

            public itemsRowComparer(SortOrder sortOrder)
            {
                if (sortOrder == SortOrder.Descending)
                {
                    sortOrderModifier = -1;
                }
                else if (sortOrder == SortOrder.Ascending)
                {
                    sortOrderModifier = 1;
                }
            }

            public int Compare(Object x, Object y)
            {
                DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
                DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;

                // Null cells convert to empty strings, which sort before any non-empty group.
                int compareResult = String.Compare(Convert.ToString(DataGridViewRow1.Cells["group"].Value),
                                                   Convert.ToString(DataGridViewRow2.Cells["group"].Value));
                if (compareResult == 0)
                {
                    // Ties fall back to entryid as integers, so 9 sorts before 10, unlike text; a
                    // null cell converts to 0.
                    compareResult = (Convert.ToInt32(DataGridViewRow1.Cells["entryid"].Value)).CompareTo(Convert.ToInt32(DataGridViewRow2.Cells["entryid"].Value));
                }
                // A modifier of -1 reverses both keys, turning 1 into -1.
                return compareResult * sortOrderModifier;
            }

            #endregion
        }
    }
}
