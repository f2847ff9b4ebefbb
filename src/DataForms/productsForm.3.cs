using System;
using System.Data;

namespace Szamlazo.DataForms {
    public partial class productsForm {
        // A termékhez tartozó bizonylatok. A bizonylatlistáknak (archiveForm, receiveDocsForm,
        // DeliveryNoteCollectionForm, ...) nincs termékszűrős konstruktora, ezért a számlák,
        // szállítólevelek és bevételi bizonylatok a termék készletnaplójában (productHistoryForm)
        // jelennek meg, amely pontosan ezeket a bizonylatokat listázza és nyitja meg.

        private void archiveTsBtn_Click(object sender, EventArgs e) {
            historyButton_ButtonClick(sender, e);
        }

        private void számlákToolStripMenuItem_Click(object sender, EventArgs e) {
            historyButton_ButtonClick(sender, e);
        }

        private void bevételiBizonylatokToolStripMenuItem_Click(object sender, EventArgs e) {
            historyButton_ButtonClick(sender, e);
        }

        private void szállítólevelekToolStripMenuItem_Click(object sender, EventArgs e) {
            historyButton_ButtonClick(sender, e);
        }

        // Árajánlatok és díjbekérők a termékre: a PriceOfferCollectionForm / ProFormaCollectionForm
        // termékszűrőjére vár (readOfferItemsByProduct, readProFormaItemsByProducts).
        private void árajánlatokToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void díjbekérőkToolStripMenuItem_Click(object sender, EventArgs e) {
        }
    }
}
