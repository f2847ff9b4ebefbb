/*
 * Lists the price offers of the year chosen in yearBox in docsView and acts on the selected rows.
 * Changing the year, and most actions that can change data (open, new, delete, status, print, PDF,
 * conversion), end in loadDocuments. loadDocuments rereads the year into a fresh DataSet and calls
 * applyFilter. applyFilter joins baseFilter with the filter window's condition into the DataView's
 * RowFilter; only the filtered constructor sets baseFilter. Conversion rereads the offer header
 * and items from the database and passes them to a new invoice, pro forma or delivery note form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Szamlazo.DeliveryNoteControls;
using Szamlazo.InvoiceControls;
using Szamlazo.ProFormaControls;
using Szamlazo.PrintEngine;

namespace Szamlazo.PriceOfferControls
{
    /// <summary>
    /// A kiválasztott év árajánlatai: megnyitás, új, piszkozat törlése, szűrés, státusz, nyomtatás,
    /// PDF, és az árajánlat átalakítása számlává, díjbekérővé vagy szállítólevéllé.
    /// </summary>
    public partial class PriceOfferCollectionForm : ExtendedForm
    {
        /// <summary>
        /// Replaced by a new DataSet on every loadDocuments call.
        /// </summary>
        DataSet docsDataSet;
        /// <summary>
        /// Read once in the constructor and passed to every filter window this form creates.
        /// </summary>
        DataSet currenciesDataSet;
        /// <summary>
        /// Created by the partner constructor or on the first Szűrés click, then reused so its
        /// settings last between openings.
        /// </summary>
        PriceOfferFilterForm filterForm;
        // Egy partner vagy egy termék bizonylataira szűkítő feltétel; a szűrőablak feltétele ehhez adódik.
        string baseFilter = "";

        public PriceOfferCollectionForm()
        {
            InitializeComponent();
            // The filter window is shown with ShowDialog, and closing it does not dispose it, so
            // it is disposed together with this form.
            this.FormClosed += (sender, e) => { if (filterForm != null) filterForm.Dispose(); };

            currenciesDataSet = new DataSet();
            // If the currencies or the years can't be read, the form closes at once and the
            // filtered constructor sees IsDisposed.
            if (!DB.Interface.readCurrencies(currenciesDataSet))
            {
                this.forceclose = true;
                this.Close();
                return;
            }

            List<string> years = new List<string>();
            if (!DB.Interface.getOfferYears(years))
            {
                this.forceclose = true;
                this.Close();
                return;
            }
            // Az aktuális év akkor is választható, ha még nincs benne árajánlat.
            if (!years.Contains(DateTime.Now.Year.ToString()))
                years.Add(DateTime.Now.Year.ToString());
            // Years keep the order the database gives; a missing current year is appended last.
            yearBox.Items.AddRange(years.ToArray());
            // Az index beállítása betölti az év árajánlatait.
            yearBox.SelectedItem = DateTime.Now.Year.ToString();
        }

        /// <summary>
        /// Egy partner (a partnerkód bejelölve a szűrőablakban) vagy egy termék bizonylatai.
        /// </summary>
        public PriceOfferCollectionForm(FilterMode filterMode, int id)
            : this()
        {
            // Close called before the window handle exists disposes the form, so nothing more is
            // set up.
            if (this.IsDisposed)
                return;
            if (filterMode == FilterMode.PartnerFilter)
            {
                // Partner mode prefills the filter window with the partner and also fixes
                // baseFilter, so the partner restriction holds even if the window's condition is
                // cleared.
                filterForm = new PriceOfferFilterForm(currenciesDataSet, id);
                baseFilter = "partnerid = " + id;
            }
            else
            {
                List<int> offerids = new List<int>();
                if (!DB.Interface.readOfferItemsByProduct(offerids, id))
                {
                    this.forceclose = true;
                    this.Close();
                    return;
                }
                // For offers 3 and 8 this gives "id IN (3,8)"; with no offers, "id = -1" keeps the
                // expression valid where an empty IN list would not be.
                baseFilter = offerids.Count > 0 ? "id IN (" + String.Join(",", offerids) + ")" : "id = -1";
            }
            // The base constructor loaded the year before baseFilter existed, so the filter is
            // applied again here.
            applyFilter();
        }

        /// <summary>
        /// Újraolvassa a kiválasztott év árajánlatait, és ráteszi az érvényes szűrést.
        /// </summary>
        private bool loadDocuments()
        {
            docsDataSet = new DataSet();
            if (!DB.Interface.readOffers(docsDataSet, yearBox.SelectedItem.ToString()))
                return false;
            // A new view starts without a RowFilter, so applyFilter must run after it is bound.
            docsView.DataSource = new DataView(docsDataSet.Tables["priceoffers"]);
            applyFilter();
            return true;
        }

        private void applyFilter()
        {
            // Before the first load docsView has no DataView, and the call does nothing.
            DataView view = docsView.DataSource as DataView;
            if (view == null)
                return;
            try
            {
                string filter = (filterForm == null || filterForm.FilterString == null) ? "" : filterForm.FilterString;
                // baseFilter "partnerid = 5" with window filter "currency = 'EUR'" becomes
                // "(partnerid = 5) AND (currency = 'EUR')".
                if (baseFilter != "")
                    filter = (filter == "") ? baseFilter : "(" + baseFilter + ") AND (" + filter + ")";
                view.RowFilter = filter;
            }
            catch (Exception)
            {
                // Setting RowFilter throws on an expression the DataView can't parse; the view is
                // then left unfiltered.
                MessageBox.Show("Hibás szűrési feltétel.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                view.RowFilter = "";
            }
            // Counts only the rows that pass the filter.
            countLbl.Text = view.Count + " árajánlat";
        }

        private DataRow selectedRow()
        {
            if (docsView.CurrentRow == null || docsView.CurrentRow.DataBoundItem == null)
                return null;
            // Only the current row, even when several rows are selected.
            return ((DataRowView)docsView.CurrentRow.DataBoundItem).Row;
        }

        private List<int> selectedIds()
        {
            List<int> ids = new List<int>();
            // Ids come in grid order, not in the order the user selected them.
            foreach (DataGridViewRow row in docsView.Rows)
            {
                if (row.Selected)
                    ids.Add(Convert.ToInt32(((DataRowView)row.DataBoundItem).Row["id"]));
            }
            return ids;
        }

        private void yearBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (yearBox.SelectedItem != null)
                loadDocuments();
        }

        private void docsView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.Value == null || e.Value == DBNull.Value)
                return;
            if (docsView.Columns[e.ColumnIndex].Name == "locked")
            {
                // Any value other than 1 is shown as a draft.
                e.Value = Convert.ToInt32(e.Value) == 1 ? "Lezárt" : "Piszkozat";
                e.FormattingApplied = true;
            }
            else if (docsView.Columns[e.ColumnIndex].Name == "status")
            {
                // The status names of the status box, as the document form shows them.
                e.Value = statusBox.Items[Convert.ToInt32(e.Value)];
                e.FormattingApplied = true;
            }
        }

        private void docsView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
                openDocument();
        }

        private void openDocument()
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            // The list is reread after the call returns, so changes made in the offer form show
            // up.
            Util.HandleForm(new PriceOfferForm(Convert.ToInt32(row["id"])), this);
            loadDocuments();
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            openDocument();
        }

        private void newBtn_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new PriceOfferForm(), this);
            loadDocuments();
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            // Uses the locked value from the last load; the database check below catches later
            // changes.
            if (Convert.ToInt32(row["locked"]) == 1)
            {
                MessageBox.Show("Csak piszkozat árajánlat törölhető.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Biztosan törli a kijelölt piszkozat árajánlatot?", "Törlés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Egy másik felhasználó közben lezárhatta.
            if (DB.Interface.isDocumentLocked(DocumentType.PriceOffer, Convert.ToInt32(row["id"])))
                MessageBox.Show("Ezt a bizonylatot időközben már lezárták!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                DB.Interface.deleteOffer(Convert.ToInt32(row["id"]));
            // Reloads whether or not the offer was deleted.
            loadDocuments();
        }

        private void filterBtn_Click(object sender, EventArgs e)
        {
            if (filterForm == null)
                filterForm = new PriceOfferFilterForm(currenciesDataSet);
            // Cancelling the window leaves the current view filter as it is.
            if (filterForm.ShowDialog(this) == DialogResult.OK)
                applyFilter();
        }

        private void clearFilterBtn_Click(object sender, EventArgs e)
        {
            // Resets the window's settings and refilters at once, without opening the window.
            if (filterForm != null)
                filterForm.reset();
            applyFilter();
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            List<int> ids = selectedIds();
            if (ids.Count == 0)
                return;
            using (PrintCopiesDialog copiesDialog = new PrintCopiesDialog())
            {
                // Only the Nyomtatás button returns Yes; cancelling prints nothing, but the list
                // is still reloaded.
                if (copiesDialog.ShowDialog(this) == DialogResult.Yes)
                    MultiPrinter.printDocuments(DocumentType.PriceOffer, ids, this, copiesDialog.copies);
            }
            loadDocuments();
        }

        private void pdfBtn_Click(object sender, EventArgs e)
        {
            List<int> ids = selectedIds();
            if (ids.Count == 0)
                return;
            MultiPrinter.printDocuments(DocumentType.PriceOffer, ids, this, 1, true);
            loadDocuments();
        }

        private void docsView_SelectionChanged(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so
            // following the selection never writes a status to the database.
            statusBox.SelectedIndex = (row == null || row["status"] == DBNull.Value) ? -1 : Convert.ToInt32(row["status"]);
        }

        private void statusBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null || statusBox.SelectedIndex < 0)
                return;
            // The box's item order must match the numeric values of OfferStatus, because the index
            // is cast straight to it.
            setStatus(Convert.ToInt32(row["id"]), (OfferStatus)statusBox.SelectedIndex);
        }

        /// <summary>
        /// A státusz közvetlenül az adatbázisba kerül, a lista újraolvasva mutatja.
        /// </summary>
        private bool setStatus(int offerid, OfferStatus status)
        {
            // On failure nothing is reloaded and the box keeps the user's choice.
            if (!DB.Interface.setOfferStatus(offerid, status))
                return false;
            loadDocuments();
            return true;
        }

        private void invoiceBtn_Click(object sender, EventArgs e)
        {
            convert(DocumentType.Invoice);
        }

        private void proformaBtn_Click(object sender, EventArgs e)
        {
            convert(DocumentType.Proforma);
        }

        private void deliveryNoteBtn_Click(object sender, EventArgs e)
        {
            convert(DocumentType.DeliveryNote);
        }

        private void convert(DocumentType type)
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            // Null means the offer could not be read or the type has no form; the list is then not
            // reloaded.
            Form form = createDocument(Convert.ToInt32(row["id"]), type);
            if (form == null)
                return;
            Util.HandleForm(form, this);
            loadDocuments();
        }

        /// <summary>
        /// Az árajánlat fejlécéből és tételeiből kitöltött új számla (készletmozgással),
        /// díjbekérő vagy szállítólevél.
        /// </summary>
        private Form createDocument(int offerid, DocumentType type)
        {
            DataSet offerDataSet = new DataSet();
            DataSet itemsDataSet = new DataSet();
            // The item table and its columns are set up before readOfferItems fills them.
            Document.SetOfferItemsDataSetTableAndColumns(itemsDataSet);
            if (!DB.Interface.readOffer(offerDataSet, offerid) || !DB.Interface.readOfferItems(itemsDataSet, offerid))
                return null;
            // The header is taken from the first row returned for the id.
            DataRow offerRow = offerDataSet.Tables["priceoffers"].Rows[0];

            // An empty paymethod becomes Paymethod.Undefined, and currencyType 1 marks a foreign
            // currency. The order number is left empty and the NAV data starts from
            // Settings.DefaultNavJson.
            BasicDocument doc = new BasicDocument
            {
                comment = offerRow["comment"].ToString(),
                paymethod = offerRow["paymethod"] == DBNull.Value ? Paymethod.Undefined : (Paymethod)Convert.ToInt32(offerRow["paymethod"]),
                currencyISO = offerRow["currency"].ToString(),
                foreign = Convert.ToInt32(offerRow["currencyType"]) == 1,
                currencyValue = Convert.ToDouble(offerRow["currencyValue"]),
                orderNum = "",
                nav_json = Settings.DefaultNavJson
            };
            // The partner data comes from the offer's own header columns.
            Partner partner = Document.PartnerFromDocument(offerRow);
            List<Product> products = new List<Product>();
            // Items keep the row order of the offeritems table.
            foreach (DataRow itemRow in itemsDataSet.Tables["offeritems"].Rows)
                products.Add(PriceOfferForm.ProductFromDataRow(itemRow));

            switch (type)
            {
                case DocumentType.Invoice:
                    return new invoiceForm(doc, partner, products.ToArray(), true);
                case DocumentType.Proforma:
                    return new ProFormaForm(doc, partner, products.ToArray());
                case DocumentType.DeliveryNote:
                    return new DeliveryNoteForm(doc, partner, products.ToArray());
            }
            // Any type other than the three handled here gives no form.
            return null;
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
