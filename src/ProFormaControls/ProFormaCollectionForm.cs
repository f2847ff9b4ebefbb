/*
 * Lists one year's pro forma documents in a grid and lets the user open, create, delete, filter,
 * print, export, re-status and invoice them. Most actions end with loadDocuments, which reads the
 * chosen year into a fresh DataSet, binds a new DataView to the grid and reapplies the filter
 * through applyFilter. That filter is baseFilter, fixed by the second constructor to one partner
 * or one product, joined with AND to whatever condition the reusable filter dialog holds. The
 * constructor must read currencies and years first, because selecting the current year in yearBox
 * triggers the first load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Szamlazo.InvoiceControls;
using Szamlazo.PrintEngine;

namespace Szamlazo.ProFormaControls
{
    /// <summary>
    /// A kiválasztott év díjbekérői: megnyitás, új, piszkozat törlése, szűrés, státusz, nyomtatás,
    /// PDF, és a díjbekérő átalakítása számlává.
    /// </summary>
    public partial class ProFormaCollectionForm : ExtendedForm
    {
        /// <summary>
        /// Replaced with a new instance on every loadDocuments call, and the grid's DataView wraps
        /// its "proformas" table.
        /// </summary>
        DataSet docsDataSet;
        /// <summary>
        /// Read once in the constructor and handed to the filter dialog, whichever constructor or
        /// button creates it.
        /// </summary>
        DataSet currenciesDataSet;
        /// <summary>
        /// Created lazily, or up front in partner mode, and kept for the form's lifetime so its
        /// conditions persist between dialog openings.
        /// </summary>
        ProFormaFilterForm filterForm;
        // Egy partner vagy egy termék bizonylataira szűkítő feltétel; a szűrőablak feltétele ehhez adódik.
        string baseFilter = "";

        public ProFormaCollectionForm()
        {
            InitializeComponent();
            // A form shown with ShowDialog is not disposed when it closes, so the kept filter
            // dialog is disposed together with this form.
            this.FormClosed += (sender, e) => { if (filterForm != null) filterForm.Dispose(); };

            currenciesDataSet = new DataSet();
            // On a failed read the form closes at once and the constructor stops, which the
            // overload detects through IsDisposed.
            if (!DB.Interface.readCurrencies(currenciesDataSet))
            {
                this.forceclose = true;
                this.Close();
                return;
            }

            List<string> years = new List<string>();
            if (!DB.Interface.getProFormaYears(years))
            {
                this.forceclose = true;
                this.Close();
                return;
            }
            // Az aktuális év akkor is választható, ha még nincs benne díjbekérő.
            if (!years.Contains(DateTime.Now.Year.ToString()))
                years.Add(DateTime.Now.Year.ToString());
            // Years keep the order the database returns, and the current year is appended at the
            // end when it was missing.
            yearBox.Items.AddRange(years.ToArray());
            // Az index beállítása betölti az év díjbekérőit.
            yearBox.SelectedItem = DateTime.Now.Year.ToString();
        }

        /// <summary>
        /// Egy partner (a partnerkód bejelölve a szűrőablakban) vagy egy termék bizonylatai.
        /// </summary>
        public ProFormaCollectionForm(FilterMode filterMode, int id)
            : this()
        {
            // The chained constructor may already have closed the form after a failed read, so
            // nothing more is set up then.
            if (this.IsDisposed)
                return;
            if (filterMode == FilterMode.PartnerFilter)
            {
                // For partner mode the dialog is built with the id, and baseFilter becomes, for
                // example, "partnerid = 5" for id 5.
                filterForm = new ProFormaFilterForm(currenciesDataSet, id);
                baseFilter = "partnerid = " + id;
            }
            else
            {
                List<int> proformaids = new List<int>();
                if (!DB.Interface.readProFormaItemsByProducts(proformaids, id))
                {
                    this.forceclose = true;
                    this.Close();
                    return;
                }
                // Product mode collects the ids of the pro formas that contain the product. Ids 3
                // and 8 give "id IN (3,8)", and no match gives "id = -1" so that the view stays
                // empty instead of unfiltered.
                baseFilter = proformaids.Count > 0 ? "id IN (" + String.Join(",", proformaids) + ")" : "id = -1";
            }
            // The load triggered inside the chained constructor ran while baseFilter was still
            // empty, so the filter is applied again now.
            applyFilter();
        }

        /// <summary>
        /// Újraolvassa a kiválasztott év díjbekérőit, és ráteszi az érvényes szűrést.
        /// </summary>
        private bool loadDocuments()
        {
            docsDataSet = new DataSet();
            // On a failed read the method returns before rebinding, and the grid keeps showing the
            // previous view.
            if (!DB.Interface.readProFormas(docsDataSet, yearBox.SelectedItem.ToString()))
                return false;
            docsView.DataSource = new DataView(docsDataSet.Tables["proformas"]);
            // A freshly created DataView has no RowFilter, so the current conditions must be set
            // on it again.
            applyFilter();
            return true;
        }

        private void applyFilter()
        {
            // The method returns early when nothing is bound yet, which is the case before the
            // first successful load.
            DataView view = docsView.DataSource as DataView;
            if (view == null)
                return;
            try
            {
                string filter = (filterForm == null || filterForm.FilterString == null) ? "" : filterForm.FilterString;
                if (baseFilter != "")
                    filter = (filter == "") ? baseFilter : "(" + baseFilter + ") AND (" + filter + ")";
                view.RowFilter = filter;
            }
            catch (Exception)
            {
                MessageBox.Show("Hibás szűrési feltétel.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The RowFilter setter throws on an invalid expression. The fallback clears the
                // whole filter, base condition included, so every row of the year shows.
                view.RowFilter = "";
            }
            // The count reflects the filtered view, not the whole year.
            countLbl.Text = view.Count + " díjbekérő";
        }

        private DataRow selectedRow()
        {
            // CurrentRow is the row holding the current cell, so this returns one row even when
            // several are selected. It is null when the grid is empty, and DataBoundItem can be
            // null on an unbound row.
            if (docsView.CurrentRow == null || docsView.CurrentRow.DataBoundItem == null)
                return null;
            return ((DataRowView)docsView.CurrentRow.DataBoundItem).Row;
        }

        private List<int> selectedIds()
        {
            List<int> ids = new List<int>();
            // Rows are collected in grid order, not in the order the user selected them. Printing
            // and PDF export act on all of them.
            foreach (DataGridViewRow row in docsView.Rows)
            {
                if (row.Selected)
                    ids.Add(Convert.ToInt32(((DataRowView)row.DataBoundItem).Row["id"]));
            }
            return ids;
        }

        private void yearBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while the list is empty, so there is no year to load then.
            if (yearBox.SelectedItem != null)
                loadDocuments();
        }

        private void docsView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A negative RowIndex is the header row. Null or DBNull values keep the grid's default
            // formatting.
            if (e.RowIndex < 0 || e.Value == null || e.Value == DBNull.Value)
                return;
            if (docsView.Columns[e.ColumnIndex].Name == "locked")
            {
                // Only the value 1 shows as closed, and any other number shows as a draft.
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
            // Double-clicks on the column header report RowIndex -1 and open nothing.
            if (e.RowIndex > -1)
                openDocument();
        }

        private void openDocument()
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            Util.HandleForm(new ProFormaForm(Convert.ToInt32(row["id"])), this);
            // The list is reread after HandleForm returns, so changes saved in the editor appear
            // in the grid.
            loadDocuments();
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            openDocument();
        }

        private void newBtn_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new ProFormaForm(), this);
            loadDocuments();
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            // Closed documents are refused before any question is asked. Only a value of 1 counts
            // as closed, as in the grid formatting.
            if (Convert.ToInt32(row["locked"]) == 1)
            {
                MessageBox.Show("Csak piszkozat díjbekérő törölhető.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Biztosan törli a kijelölt piszkozat díjbekérőt?", "Törlés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Egy másik felhasználó közben lezárhatta.
            if (DB.Interface.isDocumentLocked(DocumentType.Proforma, Convert.ToInt32(row["id"])))
                MessageBox.Show("Ezt a bizonylatot időközben már lezárták!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                DB.Interface.deleteProForma(Convert.ToInt32(row["id"]));
            // The list is reloaded in both branches, so a document that was locked meanwhile now
            // shows as closed.
            loadDocuments();
        }

        private void filterBtn_Click(object sender, EventArgs e)
        {
            if (filterForm == null)
                filterForm = new ProFormaFilterForm(currenciesDataSet);
            // Only OK reapplies the filter. After a cancel, the view keeps the filter it had.
            if (filterForm.ShowDialog(this) == DialogResult.OK)
                applyFilter();
        }

        private void clearFilterBtn_Click(object sender, EventArgs e)
        {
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
                // The copies dialog signals confirmation with Yes rather than OK. Its copies value
                // is passed on to the printer.
                if (copiesDialog.ShowDialog(this) == DialogResult.Yes)
                    MultiPrinter.printDocuments(DocumentType.Proforma, ids, this, copiesDialog.copies);
            }
            // The list is reloaded whether or not printing ran.
            loadDocuments();
        }

        private void pdfBtn_Click(object sender, EventArgs e)
        {
            List<int> ids = selectedIds();
            if (ids.Count == 0)
                return;
            // This is the same call as printing, but with one copy, no copies dialog and an extra
            // true argument.
            MultiPrinter.printDocuments(DocumentType.Proforma, ids, this, 1, true);
            loadDocuments();
        }

        private void docsView_SelectionChanged(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so syncing
            // the box here never writes to the database. A DBNull status clears the box with -1.
            statusBox.SelectedIndex = (row == null || row["status"] == DBNull.Value) ? -1 : Convert.ToInt32(row["status"]);
        }

        private void statusBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            // This event fires only on a user's choice, and a cleared box (-1) is not written.
            if (row == null || statusBox.SelectedIndex < 0)
                return;
            setStatus(Convert.ToInt32(row["id"]), (ProFormaStatus)statusBox.SelectedIndex);
        }

        /// <summary>
        /// A státusz közvetlenül az adatbázisba kerül, a lista újraolvasva mutatja.
        /// </summary>
        private bool setStatus(int proformaid, ProFormaStatus status)
        {
            // On failure nothing is reloaded, and the box keeps the user's choice while the grid
            // still shows the old status.
            if (!DB.Interface.setProFormaStatus(proformaid, status))
                return false;
            loadDocuments();
            return true;
        }

        private void invoiceBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null)
                return;
            invoiceForm form = createInvoice(Convert.ToInt32(row["id"]));
            // A null return means one of the database reads failed. No form is shown then.
            if (form == null)
                return;
            Util.HandleForm(form, this);
            loadDocuments();
        }

        /// <summary>
        /// A díjbekérő fejlécéből és tételeiből kitöltött új számla, készletmozgással.
        /// </summary>
        private invoiceForm createInvoice(int proformaid)
        {
            DataSet proformaDataSet = new DataSet();
            DataSet itemsDataSet = new DataSet();
            // The items table and its columns are set up before reading, so readProFormaItems
            // fills a known schema named "proformaitems".
            Document.SetProFormaItemsDataSetTableAndColumns(itemsDataSet);
            if (!DB.Interface.readProForma(proformaDataSet, proformaid) || !DB.Interface.readProFormaItems(itemsDataSet, proformaid))
                return null;
            // The header read is expected to return the requested document as the first row of
            // "proformas".
            DataRow proformaRow = proformaDataSet.Tables["proformas"].Rows[0];

            BasicDocument doc = new BasicDocument
            {
                comment = proformaRow["comment"].ToString(),
                paymethod = proformaRow["paymethod"] == DBNull.Value ? Paymethod.Undefined : (Paymethod)Convert.ToInt32(proformaRow["paymethod"]),
                currencyISO = proformaRow["currency"].ToString(),
                foreign = Convert.ToInt32(proformaRow["currencyType"]) == 1,
                currencyValue = Convert.ToDouble(proformaRow["currencyValue"]),
                orderNum = proformaRow["ordernum"].ToString(),
                nav_json = Settings.DefaultNavJson
            };
            List<Product> products = new List<Product>();
            foreach (DataRow itemRow in itemsDataSet.Tables["proformaitems"].Rows)
                products.Add(ProFormaForm.ProductFromDataRow(itemRow));

            // The partner is rebuilt from the pro forma header row, not read separately from the
            // partner records.
            return new invoiceForm(doc, Document.PartnerFromDocument(proformaRow), products.ToArray(), true);
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
