using System;
using System.Data;
using Szamlazo.InvoiceControls;
using Szamlazo.StockControls;
using Szamlazo.DeliveryNoteControls;
using Szamlazo.PriceOfferControls;
using Szamlazo.ProFormaControls;

namespace Szamlazo.DataForms {
    public partial class productsForm {
        // A termékhez tartozó bizonylatok listái: a bizonylatlisták termékszűrős (FilterMode.ProductFilter)
        // konstruktorával, a kijelölt termék azonosítójával.

        private void archiveTsBtn_Click(object sender, EventArgs e) {
            számlákToolStripMenuItem_Click(sender, e);
        }

        private void számlákToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new archiveForm(FilterMode.ProductFilter, Convert.ToInt32(productRow["id"])), this);
        }

        private void bevételiBizonylatokToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new receiveDocsForm(FilterMode.ProductFilter, Convert.ToInt32(productRow["id"])), this);
        }

        private void szállítólevelekToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new DeliveryNoteCollectionForm(FilterMode.ProductFilter, Convert.ToInt32(productRow["id"])), this);
        }

        private void árajánlatokToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new PriceOfferCollectionForm(FilterMode.ProductFilter, Convert.ToInt32(productRow["id"])), this);
        }

        private void díjbekérőkToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new ProFormaCollectionForm(FilterMode.ProductFilter, Convert.ToInt32(productRow["id"])), this);
        }
    }
}
