/*
 * Opens the document lists (invoices, receipt documents, delivery notes, price offers, pro forma
 * requests) narrowed to the product selected in the grid. Each handler passes a form constructor
 * to openDocuments, which looks up the current product row and does nothing when no product is
 * selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Szamlazo.DeliveryNoteControls;
using Szamlazo.InvoiceControls;
using Szamlazo.PriceOfferControls;
using Szamlazo.ProFormaControls;
using Szamlazo.StockControls;

namespace Szamlazo.DataForms {
    public partial class productsForm {
        // A termékhez tartozó bizonylatok: a bizonylatlisták a kiválasztott termékre szűkítve
        // nyílnak (FilterMode.ProductFilter).

        private void archiveTsBtn_Click(object sender, EventArgs e) {
            openDocuments(id => new archiveForm(FilterMode.ProductFilter, id));
        }

        private void számlákToolStripMenuItem_Click(object sender, EventArgs e) {
            // The menu item does the same as the toolbar button.
            archiveTsBtn_Click(sender, e);
        }

        private void bevételiBizonylatokToolStripMenuItem_Click(object sender, EventArgs e) {
            openDocuments(id => new receiveDocsForm(FilterMode.ProductFilter, id));
        }

        private void szállítólevelekToolStripMenuItem_Click(object sender, EventArgs e) {
            openDocuments(id => new DeliveryNoteCollectionForm(FilterMode.ProductFilter, id));
        }

        private void árajánlatokToolStripMenuItem_Click(object sender, EventArgs e) {
            openDocuments(id => new PriceOfferCollectionForm(FilterMode.ProductFilter, id));
        }

        private void díjbekérőkToolStripMenuItem_Click(object sender, EventArgs e) {
            openDocuments(id => new ProFormaCollectionForm(FilterMode.ProductFilter, id));
        }

        private void openDocuments(Func<int, Form> list) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            // The product id from the current row is passed to the list form's constructor.
            Util.HandleForm(list(Convert.ToInt32(productRow["id"])), this);
        }
    }
}
