/*
 * Compares two DataGridView rows by the text in their "group" cells, then by the integer value of
 * their "entryid" cells. The sort direction chosen in the constructor flips the sign of the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Szamlazo.Properties;
using MySql.Data.MySqlClient;
using Szamlazo.ControlExtensions;

namespace Szamlazo.DeliveryNoteControls
{
    public partial class DeliveryNoteForm : ExtendedForm
    {
        private class itemsRowComparer : IComparer
        {
            /// <summary>
            /// This field is static, so every comparer shares it and each new instance overwrites
            /// it. SortOrder.None leaves the previous direction in place.
            /// </summary>
            static int sortOrderModifier = 1;
            public itemsRowComparer(System.Windows.Forms.SortOrder sortOrder)
            {
                if (sortOrder == System.Windows.Forms.SortOrder.Descending) sortOrderModifier = -1;
                else if (sortOrder == System.Windows.Forms.SortOrder.Ascending) sortOrderModifier = 1;
            }
            public int Compare(object x, object y)
            {
                DataGridViewRow dgvrow1 = (DataGridViewRow)x;
                DataGridViewRow dgvrow2 = (DataGridViewRow)y;

                // Convert.ToString turns a null cell value into an empty string, which sorts
                // before any non-empty group.
                int compareResult = String.Compare(Convert.ToString(dgvrow1.Cells["group"].Value), Convert.ToString(dgvrow2.Cells["group"].Value));
                // Ties are compared as numbers, so entryid 9 sorts before 10.
                if (compareResult == 0) compareResult = Convert.ToInt32(dgvrow1.Cells["entryid"].Value).CompareTo(Convert.ToInt32(dgvrow2.Cells["entryid"].Value));

                // A descending sort turns a result of 1 into -1, which reverses the order.
                return compareResult * sortOrderModifier;
            }
        }
    }
}
