/*
 * Lists one year's delivery notes in a grid and runs the actions on them from its buttons. The
 * constructor reads the currencies and the years that have notes, then selects the current year in
 * yearBox; that selection fires yearBox_SelectedIndexChanged, which loads the year through
 * loadDeliveryNotes into a fresh DataView. Each load and each filter change ends in applyFilter.
 * It joins baseFilter, set once by the partner or product constructor, with the filter form's
 * string to form the view's RowFilter. Actions that open another window, delete, print or invoice
 * re-read the year afterwards, so the grid shows what the database holds after the action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Szamlazo.InvoiceControls;
using Szamlazo.PrintEngine;

namespace Szamlazo.DeliveryNoteControls
{
    /// <summary>
    /// A kiválasztott év szállítólevelei: megnyitás, új, piszkozat törlése, szűrés, nyomtatás,
    /// PDF, és egy lezárt szállítólevél számlázása.
    /// </summary>
    public partial class DeliveryNoteCollectionForm : ExtendedForm
    {
        /// <summary>
        /// Replaced by a new DataSet on every load, so a DataRow taken from the grid before a
        /// reload belongs to the old set.
        /// </summary>
        DataSet deliveryDataSet;
        /// <summary>
        /// Read once in the constructor and handed to every filter form; the window closes when
        /// this read fails.
        /// </summary>
        DataSet currenciesDataSet;
        /// <summary>
        /// Made by the filter button on first use, or up front by the partner constructor, and kept
        /// for the form's life so its settings carry over between openings.
        /// </summary>
        DeliveryNoteFilterForm filterForm;
        // Egy partner vagy egy termék bizonylataira szűkítő feltétel; a szűrőablak feltétele ehhez adódik.
        string baseFilter = "";

        public DeliveryNoteCollectionForm()
        {
            InitializeComponent();
            // A form shown with ShowDialog is only hidden when it closes, not disposed, so the
            // kept filter form is disposed here together with this window.
            this.FormClosed += (sender, e) => { if (filterForm != null) filterForm.Dispose(); };

            currenciesDataSet = new DataSet();
            // Any read failure here sets forceclose and closes the window before a year is loaded;
            // the partner/product constructor then stops on IsDisposed.
            if (!DB.Interface.readCurrencies(currenciesDataSet))
            {
                this.forceclose = true;
                this.Close();
                return;
            }

            List<string> years = new List<string>();
            if (!DB.Interface.getDeliveryYears(years))
            {
                this.forceclose = true;
                this.Close();
                return;
            }
            // Az aktuális év akkor is választható, ha még nincs benne szállítólevél.
            if (!years.Contains(DateTime.Now.Year.ToString()))
                years.Add(DateTime.Now.Year.ToString());
            yearBox.Items.AddRange(years.ToArray());
            // Az index beállítása betölti az év szállítóleveleit.
            yearBox.SelectedItem = DateTime.Now.Year.ToString();
        }

        /// <summary>
        /// Egy partner (a partnerkód bejelölve a szűrőablakban) vagy egy termék bizonylatai.
        /// </summary>
        public DeliveryNoteCollectionForm(FilterMode filterMode, int id)
            : this()
        {
            // The chained parameterless constructor has already run and may have closed the form
            // after a failed read; nothing more is set up then.
            if (this.IsDisposed)
                return;
            if (filterMode == FilterMode.PartnerFilter)
            {
                // The partner variant of the filter form opens with this partner ticked, while
                // baseFilter keeps the list to the partner even after that filter is cleared.
                filterForm = new DeliveryNoteFilterForm(currenciesDataSet, id);
                baseFilter = "partnerid = " + id;
            }
            else
            {
                List<int> deliveryids = new List<int>();
                if (!DB.Interface.readDeliveryItemsByProduct(deliveryids, id))
                {
                    this.forceclose = true;
                    this.Close();
                    return;
                }
                // With no matching notes an empty IN list would not parse, so id = -1 is used to
                // leave the list empty; notes 4 and 9 give "id IN (4,9)".
                baseFilter = deliveryids.Count > 0 ? "id IN (" + String.Join(",", deliveryids) + ")" : "id = -1";
            }
            // The year was already loaded by the yearBox selection in the chained constructor, so
            // this call only narrows the loaded view.
            applyFilter();
        }

        /// <summary>
        /// Újraolvassa a kiválasztott év szállítóleveleit, és ráteszi az érvényes szűrést.
        /// </summary>
        private bool loadDeliveryNotes()
        {
            deliveryDataSet = new DataSet();
            // On a failed read the grid keeps its previous DataView; the new empty DataSet is
            // never bound.
            if (!DB.Interface.readDeliveryNotes(deliveryDataSet, yearBox.SelectedItem.ToString()))
                return false;
            docsView.DataSource = new DataView(deliveryDataSet.Tables["deliverynotes"]);
            applyFilter();
            return true;
        }

        private void applyFilter()
        {
            // Nothing is filtered until a year has been loaded and bound to the grid.
            DataView view = docsView.DataSource as DataView;
            if (view == null)
                return;
            try
            {
                string filter = (filterForm == null || filterForm.FilterString == null) ? "" : filterForm.FilterString;
                // Example: baseFilter "partnerid = 5" and the filter string "currency = 'EUR'"
                // give "(partnerid = 5) AND (currency = 'EUR')"; the parentheses keep an OR inside
                // either part from reaching across the AND.
                if (baseFilter != "")
                    filter = (filter == "") ? baseFilter : "(" + baseFilter + ") AND (" + filter + ")";
                // RowFilter parses the expression on assignment and throws on a malformed one,
                // which the catch below handles.
                view.RowFilter = filter;
            }
            catch (Exception)
            {
                MessageBox.Show("Hibás szűrési feltétel.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The cleared filter drops baseFilter as well, so after this warning the whole
                // year shows until the next successful applyFilter.
                view.RowFilter = "";
            }
            // view.Count counts only the rows that pass the filter, not the whole year.
            countLbl.Text = view.Count + " szállítólevél";
        }

        private DataRow selectedRow()
        {
            // CurrentRow is the row of the focused cell, so single-note actions use it even when
            // several rows are selected.
            if (docsView.CurrentRow == null || docsView.CurrentRow.DataBoundItem == null)
                return null;
            return ((DataRowView)docsView.CurrentRow.DataBoundItem).Row;
        }

        private List<int> selectedIds()
        {
            List<int> ids = new List<int>();
            // Unlike selectedRow, this collects every selected row in grid order, for the batch
            // print and PDF actions.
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
                loadDeliveryNotes();
        }

        private void docsView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.Value == null || e.Value == DBNull.Value)
                return;
            if (docsView.Columns[e.ColumnIndex].Name == "locked")
            {
                // Only the stored value 1 reads as locked; any other non-null value shows as a
                // draft, while DBNull cells keep the default formatting.
                e.Value = Convert.ToInt32(e.Value) == 1 ? "Lezárt" : "Piszkozat";
                e.FormattingApplied = true;
            }
        }

        private void docsView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks have row index -1 and are ignored.
            if (e.RowIndex > -1)
                openDeliveryNote();
        }

        private void openDeliveryNote()
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            // The year is re-read after the note window closes, so edits made there show in the
            // grid.
            Util.HandleForm(new DeliveryNoteForm(Convert.ToInt32(row["id"])), this);
            loadDeliveryNotes();
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            openDeliveryNote();
        }

        private void newBtn_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new DeliveryNoteForm(), this);
            loadDeliveryNotes();
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            // The cached flag rejects notes already locked when the list was loaded; after the
            // confirmation the database is asked again below.
            if (Convert.ToInt32(row["locked"]) == 1)
            {
                MessageBox.Show("Csak piszkozat szállítólevél törölhető.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Biztosan törli a kijelölt piszkozat szállítólevelet?", "Törlés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Egy másik felhasználó közben lezárhatta.
            if (DB.Interface.isDocumentLocked(DocumentType.DeliveryNote, Convert.ToInt32(row["id"])))
                MessageBox.Show("Ezt a bizonylatot időközben már lezárták!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                DB.Interface.deleteDeliveryNote(Convert.ToInt32(row["id"]));
            // Reloads on every branch, so a note locked by someone else also shows its new state.
            loadDeliveryNotes();
        }

        private void filterBtn_Click(object sender, EventArgs e)
        {
            if (filterForm == null)
                filterForm = new DeliveryNoteFilterForm(currenciesDataSet);
            if (filterForm.ShowDialog(this) == DialogResult.OK)
                applyFilter();
        }

        private void clearFilterBtn_Click(object sender, EventArgs e)
        {
            // applyFilter then uses whatever FilterString the reset leaves, still combined with
            // baseFilter.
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
                // Printing starts only when the copies dialog returns Yes; the using block
                // disposes the dialog either way.
                if (copiesDialog.ShowDialog(this) == DialogResult.Yes)
                    MultiPrinter.printDocuments(DocumentType.DeliveryNote, ids, this, copiesDialog.copies);
            }
            loadDeliveryNotes();
        }

        private void pdfBtn_Click(object sender, EventArgs e)
        {
            List<int> ids = selectedIds();
            if (ids.Count == 0)
                return;
            // PDF output makes one copy of each selected note, with the last argument asking
            // MultiPrinter for PDF.
            MultiPrinter.printDocuments(DocumentType.DeliveryNote, ids, this, 1, true);
            loadDeliveryNotes();
        }

        private void invoiceBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            if (Convert.ToInt32(row["locked"]) != 1)
            {
                MessageBox.Show("Csak lezárt szállítólevélből készíthető számla.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            invoiceForm form = createInvoice(Convert.ToInt32(row["id"]));
            // A null form means a read failed or the note was already invoiced; any message has
            // already been shown in createInvoice.
            if (form == null)
                return;
            Util.HandleForm(form, this);
            loadDeliveryNotes();
        }

        /// <summary>
        /// A szállítólevél fejlécéből és tételeiből kitöltött számla. A készlet a szállítólevél
        /// lezárásakor már csökkent, ezért a számla nem mozgat készletet; a szállítólevél a
        /// számla lezárásakor kapja meg a számla sorszámát.
        /// </summary>
        private invoiceForm createInvoice(int deliveryid)
        {
            DataSet noteDataSet = new DataSet();
            DataSet itemsDataSet = new DataSet();
            // The items table gets its schema before the read fills it.
            Document.SetDeliveryItemsDataSetTableAndColumns(itemsDataSet);
            if (!DB.Interface.readDeliveryNote(noteDataSet, deliveryid) || !DB.Interface.readDeliveryItems(itemsDataSet, deliveryid))
                return null;
            // The read is expected to return the note's row; Rows[0] is taken without a count
            // check.
            DataRow noteRow = noteDataSet.Tables["deliverynotes"].Rows[0];
            string deliverynum = noteRow["deliverynum"].ToString();

            // Looks for an invoice already made from this note's number: -1 stops quietly, 1 warns
            // and stops, and any other value goes on to build the invoice.
            switch (DB.Interface.checkForInvoiceNum(deliverynum))
            {
                case -1:
                    return null;
                case 1:
                    MessageBox.Show("Ehhez a szállítólevélhez már készült számla.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
            }

            // The pay method is left undefined on the new invoice; currencyType 1 marks a
            // foreign-currency note, any other value a domestic one.
            BasicDocument doc = new BasicDocument
            {
                comment = noteRow["comment"].ToString(),
                paymethod = Paymethod.Undefined,
                currencyISO = noteRow["currency"].ToString(),
                foreign = Convert.ToInt32(noteRow["currencyType"]) == 1,
                currencyValue = Convert.ToDouble(noteRow["currencyValue"]),
                orderNum = noteRow["ordernum"].ToString(),
                nav_json = Settings.DefaultNavJson
            };
            List<Product> products = new List<Product>();
            foreach (DataRow itemRow in itemsDataSet.Tables["deliveryitems"].Rows)
                products.Add(DeliveryNoteForm.ProductFromDataRow(itemRow));

            // The partner is rebuilt from the note's own columns, and the note number goes with
            // the invoice form.
            return new invoiceForm(doc, Document.PartnerFromDocument(noteRow), products.ToArray(), false, deliverynum);
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
