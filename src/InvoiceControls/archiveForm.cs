/*
 * Keeps one year's invoices in invoicesDataSet behind invoicesView, sorted newest first and shown
 * in a grid built in code. Selecting a year loads it through loadYear. Every load and filter
 * change goes through applyFilter, which ANDs the filter form's string with modeFilter, set once
 * by the partner or product constructor. Single-invoice actions use the grid's current row and
 * batch actions the selected rows, and most actions end in reload so the grid re-reads the
 * database. Storno writes the negated invoice and items and links the original to it. It also
 * returns stock and serial numbers and, for cash invoices, writes the cash voucher's storno.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Szamlazo.PrintEngine;
using Szamlazo.CashDocumentControls;

namespace Szamlazo.InvoiceControls
{
    /// <summary>
    /// A számlák könyve: one year's invoices, narrowed by InvoiceFilterForm's FilterString. Opens,
    /// creates, deletes drafts, marks them paid or unpaid, reverses (storno) a finalised invoice,
    /// prints or saves as PDF the selected invoices and prints the list, sends an invoice or a
    /// payment reminder by e-mail, sends the NAV report and shows its state, and opens the
    /// accounting export. Opened for a partner or a product (FilterMode) it lists only theirs.
    /// </summary>
    public class archiveForm : ExtendedForm
    {
        /// <summary>
        /// Replaced on every load, so rows read from the grid belong to the set of the last load.
        /// </summary>
        private DataSet invoicesDataSet = new DataSet();
        private DataSet currenciesDataSet = new DataSet();
        /// <summary>
        /// Null until the first successful load; applyFilter and the list print check for this.
        /// </summary>
        private DataView invoicesView;
        /// <summary>
        /// Made in the constructor once the currencies are read, replaced by the partner
        /// constructor, and kept so its settings carry over between openings.
        /// </summary>
        private InvoiceFilterForm filterForm;
        /// <summary>
        /// The filter form's string as last accepted with OK, kept apart from modeFilter so
        /// clearing the filter leaves the mode filter in force.
        /// </summary>
        private string filterString = "";
        // A list opened for a product shows only the invoices that hold it.
        private string modeFilter = "";

        private ComboBox yearBox;
        private DataGridView invoicesGrid;
        private ToolStrip toolStrip;
        private Label countLbl;

        public archiveForm()
        {
            InitializeComponent();

            // A failed read sets forceclose and closes the window before any year is loaded; the
            // partner/product constructor checks IsDisposed and forceclose for this case.
            if (!DB.Interface.readCurrencies(currenciesDataSet))
            {
                forceclose = true;
                Close();
                return;
            }
            filterForm = new InvoiceFilterForm(currenciesDataSet);

            List<string> years = new List<string>();
            if (!DB.Interface.getYears(years))
            {
                forceclose = true;
                Close();
                return;
            }
            // The current year is always offered, even before its first invoice.
            if (!years.Contains(DateTime.Now.Year.ToString()))
                years.Add(DateTime.Now.Year.ToString());
            yearBox.Items.AddRange(years.ToArray());
            // Setting SelectedItem fires yearBox_SelectedIndexChanged, which does the first load.
            yearBox.SelectedItem = DateTime.Now.Year.ToString();
        }

        /// <summary>
        /// PartnerFilter ticks the partner in the filter form; ProductFilter keeps the invoices
        /// that hold the product (readItemsByProduct).
        /// </summary>
        public archiveForm(FilterMode mode, int id)
            : this()
        {
            if (IsDisposed || forceclose)
                return;
            switch (mode)
            {
                case FilterMode.PartnerFilter:
                    // The filter form comes up with the partner ticked; until it is used, the list
                    // keeps to the partner's invoices on its own.
                    filterForm = new InvoiceFilterForm(currenciesDataSet, id);
                    modeFilter = "partnerid = " + id;
                    break;
                case FilterMode.ProductFilter:
                    List<int> invoiceids = new List<int>();
                    if (!DB.Interface.readItemsByProduct(invoiceids, id))
                    {
                        forceclose = true;
                        Close();
                        return;
                    }
                    // An empty IN list would not parse, so id = -1 leaves the list empty; a
                    // product on invoices 3 and 8 gives "id IN (3,8)".
                    modeFilter = invoiceids.Count == 0 ? "id = -1" : "id IN (" + string.Join(",", invoiceids) + ")";
                    break;
            }
            // The year was already loaded by the chained constructor, so this only narrows the
            // loaded view.
            applyFilter();
        }

        #region UI
        /// <summary>
        /// With AutoGenerateColumns off only the twelve listed columns show, each named after its
        /// field. The grid is added first and the top panel last; WinForms docks later-added
        /// controls first, so the panel sits at the top, the tool strip under it and the grid fills
        /// the rest.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Számlák";
            Size = new Size(1100, 650);
            StartPosition = FormStartPosition.CenterParent;

            Panel top = new Panel { Dock = DockStyle.Top, Height = 32 };
            Label yearLbl = new Label { Text = "Év:", Location = new Point(8, 8), AutoSize = true };
            yearBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(40, 4), Width = 80 };
            yearBox.SelectedIndexChanged += yearBox_SelectedIndexChanged;
            countLbl = new Label { Location = new Point(140, 8), AutoSize = true };
            top.Controls.Add(yearLbl);
            top.Controls.Add(yearBox);
            top.Controls.Add(countLbl);

            toolStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            addButton("Új", newBtn_Click);
            addButton("Megnyit", openBtn_Click);
            addButton("Töröl", deleteBtn_Click);
            toolStrip.Items.Add(new ToolStripSeparator());
            addButton("Fizetve", paidBtn_Click);
            addButton("Nincs fizetve", unpaidBtn_Click);
            addButton("Sztornó", stornoBtn_Click);
            toolStrip.Items.Add(new ToolStripSeparator());
            addButton("Nyomtat", printBtn_Click);
            addButton("PDF", pdfBtn_Click);
            addButton("Lista nyomtatása", listPrintBtn_Click);
            toolStrip.Items.Add(new ToolStripSeparator());
            addButton("E-mail", emailBtn_Click);
            addButton("Fizetési emlékeztető", reminderBtn_Click);
            addButton("NAV jelentés", navReportBtn_Click);
            addButton("NAV állapot", navStatusBtn_Click);
            addButton("Könyvelés", accountingBtn_Click);
            toolStrip.Items.Add(new ToolStripSeparator());
            addButton("Szűrés", filterBtn_Click);
            addButton("Szűrés törlése", clearFilterBtn_Click);
            addButton("Bezár", (s, e) => Close());

            invoicesGrid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true,
                AutoGenerateColumns = false,
                RowHeadersVisible = false,
            };
            addColumn("invoicenum", "Sorszám", 110);
            addColumn("partnername", "Partner", 220);
            addColumn("invoicedate", "Kelt", 90);
            addColumn("completedate", "Teljesítés", 90);
            addColumn("paydate", "Fiz. határidő", 90);
            addColumn("price", "Nettó", 100);
            addColumn("taxvalue", "ÁFA", 90);
            addColumn("totalprice", "Bruttó", 100);
            addColumn("currency", "Pénznem", 60);
            addColumn("storno", "Sztornó", 110);
            addColumn("paid", "Fizetve", 50);
            addColumn("locked", "Lezárt", 50);
            invoicesGrid.CellDoubleClick += (s, e) => { if (e.RowIndex > -1) openBtn_Click(s, e); };

            Controls.Add(invoicesGrid);
            Controls.Add(toolStrip);
            Controls.Add(top);
        }

        private void addButton(string text, EventHandler handler)
        {
            ToolStripButton b = new ToolStripButton(text);
            b.Click += handler;
            toolStrip.Items.Add(b);
        }

        private void addColumn(string property, string header, int width)
        {
            invoicesGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, Width = width, Name = property });
        }
        #endregion

        #region List
        private void yearBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (yearBox.SelectedItem != null)
                loadYear(yearBox.SelectedItem.ToString());
        }

        /// <summary>Reads the year's invoices and shows them through the current filter.</summary>
        private bool loadYear(string year)
        {
            // A new DataSet per load, so rows of different years never mix.
            invoicesDataSet = new DataSet();
            if (!DB.Interface.readInvoices(invoicesDataSet, year))
                return false;
            invoicesView = new DataView(invoicesDataSet.Tables["invoices"]);
            // Newest first; the list print keeps this order because DataView.ToTable copies rows
            // in the view's sort order.
            invoicesView.Sort = "invoicedate DESC";
            invoicesGrid.DataSource = invoicesView;
            applyFilter();
            return true;
        }

        private void reload()
        {
            if (yearBox.SelectedItem != null)
                loadYear(yearBox.SelectedItem.ToString());
        }

        /// <summary>The filter form's string and the list's own mode filter, both in force.</summary>
        private void applyFilter()
        {
            if (invoicesView == null)
                return;
            List<string> parts = new List<string>();
            // Example: filterString "paid = 0" and modeFilter "partnerid = 12" give "(paid = 0)
            // AND (partnerid = 12)"; with both empty the RowFilter is "" and every row shows.
            if (!string.IsNullOrEmpty(filterString)) parts.Add("(" + filterString + ")");
            if (modeFilter != "") parts.Add("(" + modeFilter + ")");
            invoicesView.RowFilter = string.Join(" AND ", parts);
            countLbl.Text = invoicesView.Count + " számla";
        }

        private void filterBtn_Click(object sender, EventArgs e)
        {
            if (filterForm.ShowDialog(this) == DialogResult.OK)
            {
                // A null FilterString counts as no filter.
                filterString = filterForm.FilterString ?? "";
                applyFilter();
            }
        }

        private void clearFilterBtn_Click(object sender, EventArgs e)
        {
            // The filter form's settings and string are cleared here, while modeFilter stays for
            // the form's life.
            filterForm.reset();
            filterString = "";
            applyFilter();
        }

        private List<DataRow> selectedRows()
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataGridViewRow gridRow in invoicesGrid.SelectedRows)
                rows.Add(((DataRowView)gridRow.DataBoundItem).Row);
            // The grid gives the selection last-clicked first; the list order is kept instead.
            rows.Reverse();
            return rows;
        }

        /// <summary>
        /// With no focused row the user is told, and the callers return on null.
        /// </summary>
        private DataRow selectedRow()
        {
            if (invoicesGrid.CurrentRow == null)
            {
                MessageBox.Show("Nincs kiválasztott számla.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            return ((DataRowView)invoicesGrid.CurrentRow.DataBoundItem).Row;
        }

        private static bool isLocked(DataRow row)
        {
            // Compared as text, so a numeric or a string 1 in the locked column both count as
            // finalised.
            return row["locked"].ToString() == "1";
        }
        #endregion

        #region Open, new, delete, paid
        private void newBtn_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new invoiceForm(), this);
            reload();
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null) return;
            Util.HandleForm(new invoiceForm(Convert.ToInt32(row["id"])), this);
            reload();
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null) return;
            // Only drafts may be deleted, and the database is asked in case another user has
            // finalised the invoice in the meantime.
            if (isLocked(row) || DB.Interface.isDocumentLocked(DocumentType.Invoice, Convert.ToInt32(row["id"])))
            {
                MessageBox.Show("Lezárt számla nem törölhető.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Biztosan törli a kiválasztott piszkozat számlát?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            DB.Interface.deleteInvoice(Convert.ToInt32(row["id"]));
            reload();
        }

        private void paidBtn_Click(object sender, EventArgs e)
        {
            setPayStatus(PayStatus.Paid);
        }

        private void unpaidBtn_Click(object sender, EventArgs e)
        {
            setPayStatus(PayStatus.Pending);
        }

        private void setPayStatus(PayStatus status)
        {
            // Stops at the first failed update; rows already updated stay changed, and the reload
            // shows the mixed state.
            foreach (DataRow row in selectedRows())
            {
                if (!DB.Interface.setInvoicePayStatus(Convert.ToInt32(row["id"]), status))
                    break;
            }
            reload();
        }
        #endregion

        #region Storno
        private void stornoBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null) return;
            // The checks run in this order: finalised, not already reversed and not itself a
            // reversal, licence not expired; only then is the storno dialog built.
            if (!isLocked(row))
            {
                MessageBox.Show("Csak lezárt számla sztornózható.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (row["storno"] != DBNull.Value && row["storno"].ToString() != "")
            {
                MessageBox.Show("Ez a számla már sztornózott, vagy maga is sztornó számla.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Settings.Serial.Status == SerialStatus.Expired)
            {
                MessageBox.Show("A termékkulcs lejárt, ezért bizonylatokat nem lehet lezárni. Kérjük igényeljen új termékkulcsot, és aktiválja a programot a Beállítások ablak Licenc panelén.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            stornoForm form = new stornoForm(row);
            // The stornoForm constructor can dispose itself, and the dialog is then not shown.
            if (form.IsDisposed)
                return;
            // The new dates and comment are read from the form before it is disposed below.
            if (form.ShowDialog(this) == DialogResult.Yes)
            {
                string stornonum = stornoInvoice(Convert.ToInt32(row["id"]), form.new_complete_date, form.new_pay_date, form.new_comment);
                if (stornonum != null)
                    MessageBox.Show("A sztornó számla elkészült. Sorszáma: " + stornonum, "Sztornó", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            form.Dispose();
            // Reloaded also when the dialog was cancelled or the storno failed.
            reload();
        }

        /// <summary>
        /// Writes the reversing invoice of a finalised one: the same partner and seller data with
        /// today's date, the dates and comment from stornoForm, negated quantities (so every
        /// amount is negated), storno = the original's number and stornoed = 1; the original gets
        /// the new number in its storno column. Stock and serial numbers that the original took out
        /// go back, and a cash invoice's cash voucher gets its storno voucher. Returns the new
        /// number, or null when nothing was written.
        /// </summary>
        private string stornoInvoice(int invoiceid, DateTime completeDate, DateTime? payDate, string comment)
        {
            DataSet originalDataSet = new DataSet();
            DataSet originalItems = new DataSet();
            Document.SetItemsDataSetTableAndColumns(originalItems);
            if (!DB.Interface.readInvoice(originalDataSet, invoiceid) || !DB.Interface.readItems(originalItems, invoiceid))
                return null;
            DataRow original = originalDataSet.Tables["invoices"].Rows[0];

            // The number comes from the current year's sequence, not the original invoice's year;
            // an empty string means it could not be determined.
            string invoicenum = Document.getNextInvoiceNum(DateTime.Now.Year.ToString());
            if (invoicenum == "")
            {
                MessageBox.Show("A sztornó számla sorszámának meghatározása sikertelen.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            DataSet stornoDataSet = new DataSet();
            Document.SetInvoiceDataSetTableAndColumns(stornoDataSet);
            DataRow storno = stornoDataSet.Tables["invoices"].NewRow();
            // Only columns present in both schemas are copied; extra columns of the read table are
            // ignored and missing ones keep their defaults.
            foreach (DataColumn column in stornoDataSet.Tables["invoices"].Columns)
                if (originalDataSet.Tables["invoices"].Columns.Contains(column.ColumnName))
                    storno[column.ColumnName] = original[column.ColumnName];
            // id is cleared so the write inserts a new invoice instead of touching the original.
            storno["id"] = DBNull.Value;
            storno["userid"] = Settings.User.ID;
            storno["invoicenum"] = invoicenum;
            storno["invoicedate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            storno["completedate"] = completeDate.ToString("yyyy-MM-dd HH:mm:ss");
            storno["paydate"] = payDate.HasValue ? (object)payDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : DBNull.Value;
            storno["comment"] = comment;
            storno["locked"] = 1;
            storno["printcount"] = 0;
            storno["storno"] = original["invoicenum"];
            storno["stornoed"] = 1;
            storno["paid"] = 0;
            // The totals are negated directly: 10000 net, 2700 VAT and 12700 gross on the original
            // become -10000, -2700 and -12700.
            storno["price"] = -Convert.ToDouble(original["price"]);
            storno["taxvalue"] = -Convert.ToDouble(original["taxvalue"]);
            storno["totalprice"] = -Convert.ToDouble(original["totalprice"]);
            // The NAV report columns start empty, as the reversal has not been reported yet.
            storno["nosza_done"] = 0;
            foreach (string column in new[] { "nosza_request_id", "nosza_transaction_id", "nosza_received_date", "nosza_error_code", "nosza_message" })
                storno[column] = DBNull.Value;
            storno["nosza_status"] = "";
            storno["nosza_nav_reply"] = "";
            stornoDataSet.Tables["invoices"].Rows.Add(storno);

            // The number goes in both with and without Settings.Invoice.Prefix; newid is the
            // inserted invoice's id, and a value below 1 is failure with nothing written yet.
            int newid = DB.Interface.writeInvoice(stornoDataSet, Document.numWithoutPrefix(invoicenum, Settings.Invoice.Prefix), true);
            if (newid < 1)
                return null;

            DataSet stornoItems = new DataSet();
            Document.SetItemsDataSetTableAndColumns(stornoItems);
            // Each item keeps its price, tax and discount and only flips its quantity, e.g. 3
            // becomes -3, so every amount derived from it turns negative.
            foreach (DataRow item in originalItems.Tables["items"].Rows)
            {
                DataRow newItem = stornoItems.Tables["items"].NewRow();
                // Auto-increment columns are skipped so the database gives the new items their own
                // ids.
                foreach (DataColumn column in stornoItems.Tables["items"].Columns)
                    if (!column.AutoIncrement && originalItems.Tables["items"].Columns.Contains(column.ColumnName))
                        newItem[column.ColumnName] = item[column.ColumnName];
                newItem["invoiceid"] = newid;
                newItem["productquantity"] = -Convert.ToDouble(item["productquantity"]);
                stornoItems.Tables["items"].Rows.Add(newItem);
            }
            // From here a failure returns null even though the reversal invoice itself is already
            // written.
            if (DB.Interface.writeItems(stornoItems) < 0)
                return null;

            // The original is linked to its reversal; this is what marks it as reversed.
            original["storno"] = invoicenum;
            if (DB.Interface.writeInvoice(originalDataSet, "", false) < 0)
                return null;

            // What the original took out of stock comes back, with its serial numbers.
            if (Settings.Module.StockControl && original["stocktransfer"].ToString() == "1")
            {
                // Quantities are summed per product from the original positive amounts, e.g. two
                // lines of product 7 with 2 and 3 return 5; lines whose stock type is 0 or less
                // are skipped.
                Dictionary<int, double> quantities = new Dictionary<int, double>();
                List<KeyValuePair<int, string>> factorynums = new List<KeyValuePair<int, string>>();
                foreach (DataRow item in originalItems.Tables["items"].Rows)
                {
                    if (Convert.ToInt32(item["productstocktype"]) <= 0)
                        continue;
                    int productid = Convert.ToInt32(item["productid"]);
                    if (quantities.ContainsKey(productid))
                        quantities[productid] += Convert.ToDouble(item["productquantity"]);
                    else
                        quantities.Add(productid, Convert.ToDouble(item["productquantity"]));
                    // Serial numbers are stored per item as a JSON string array, and each entry is
                    // paired with its product id for re-insertion.
                    if (Convert.ToInt32(item["productfactorynums"]) != 0)
                        foreach (string fnum in JsonConvert.DeserializeObject<string[]>(item["productfactorynum"].ToString()))
                            factorynums.Add(new KeyValuePair<int, string>(productid, fnum));
                }
                // Stock and serial failures only warn; the reversal and the link to it are already
                // written and stay.
                if (quantities.Count > 0 && !DB.Interface.increaseStock(quantities))
                    MessageBox.Show("A sztornó számla elkészült, de a készlet visszavételezése sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (factorynums.Count > 0 && DB.Interface.insertFactoryNums(factorynums) < 0)
                    MessageBox.Show("A sztornó számla elkészült, de a gyári számok visszavételezése sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Pay method 1 is cash: the cash voucher made for the invoice gets its storno voucher.
            if (Settings.AutoCashreg && original["paymethod"].ToString() == "1")
                stornoCashVoucher(original, invoicenum);

            // Returned also when the stock or cash voucher steps failed, as those only warn.
            return invoicenum;
        }

        /// <summary>
        /// Finds the cash-in voucher whose line names the invoice, and writes its storno voucher
        /// (negated amount, the generated-storno posting text) through the storno overload of
        /// writePenztarBizonylat. Failures are only reported: the invoice storno already stands.
        /// </summary>
        private void stornoCashVoucher(DataRow original, string stornonum)
        {
            DataSet penztarak = new DataSet();
            if (!DB.Interface.readPenztarak(penztarak))
                return;
            // Vouchers are searched in the original invoice's year, register by register, and the
            // first match ends both loops.
            string year = Convert.ToDateTime(original["invoicedate"]).Year.ToString();
            DataRow voucher = null;
            foreach (DataRow penztar in penztarak.Tables["penztarak"].Rows)
            {
                DataSet vouchers = new DataSet();
                if (!DB.Interface.readPenztarBizonylatokByYear(vouchers, year, Convert.ToInt32(penztar["id"])) || !vouchers.Tables.Contains("penztari_bizonylatok"))
                    continue;
                foreach (DataRow candidate in vouchers.Tables["penztari_bizonylatok"].Rows)
                {
                    // Vouchers that already carry a storno reference are skipped.
                    if (candidate["storno"] != DBNull.Value && candidate["storno"].ToString() != "")
                        continue;
                    DataSet lines = new DataSet();
                    // Single quotes in the invoice number are doubled so the Select expression
                    // stays a valid string literal.
                    if (DB.Interface.readPenztarBizonylatTelelek(lines, Convert.ToInt32(candidate["id"]))
                        && lines.Tables["penztari_bizonylat_tetelek"].Select("bizonylatszam = '" + original["invoicenum"].ToString().Replace("'", "''") + "'").Length > 0)
                    {
                        voucher = candidate;
                        break;
                    }
                }
                if (voucher != null) break;
            }
            // A cash invoice without a matching voucher is left as it is, with no message.
            if (voucher == null)
                return;

            int idSzoveg;
            string szovegSzoveg;
            // A failed read, or an id of 0 with empty text, counts as no posting item configured.
            if (!DB.Interface.getGeneraltBizonylatSztornoKontirTetel(out idSzoveg, out szovegSzoveg) || (idSzoveg == 0 && szovegSzoveg == ""))
            {
                MessageBox.Show("Nincs beállítva kontír tétel a sztornó bizonylatokhoz, így a számlához tartozó pénztárbizonylat sztornója nem készült el.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int penztarid = Convert.ToInt32(voucher["penztarid"]);
            DateTime utolsoZaras;
            // A failed read of the last closing date, or a closing on or after today, stops the
            // storno voucher, which is dated today.
            if (!DB.Interface.getUtolsoZarasDatum(penztarid, out utolsoZaras) || utolsoZaras.Date >= DateTime.Now.Date)
            {
                MessageBox.Show("A pénztárat már lezárták, ezért a számlához tartozó pénztárbizonylat sztornója nem menthető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The voucher number comes from the current year's sequence of the same register and
            // the original voucher's type.
            string sorszam = Document.getNextPenztariBizonylatSorszam(DateTime.Now.Year.ToString(), penztarid, (PenztariBizonylatTipus)Convert.ToInt32(voucher["tipus"]));
            if (sorszam == "")
            {
                MessageBox.Show("Hiba a pénztárbizonylat sorszámának meghatározásakor, így a sztornója nem készült el.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataSet stornoVoucher = new DataSet();
            Document.SetPenztariBizonylatDataSetTableAndColumn(stornoVoucher);
            DataRow row = stornoVoucher.Tables["penztari_bizonylatok"].NewRow();
            // Common columns are copied from the original voucher, then id is cleared for an
            // insert and the amount negated: 5000 becomes -5000.
            foreach (DataColumn column in stornoVoucher.Tables["penztari_bizonylatok"].Columns)
                if (voucher.Table.Columns.Contains(column.ColumnName))
                    row[column.ColumnName] = voucher[column.ColumnName];
            row["id"] = DBNull.Value;
            row["sorszam"] = sorszam;
            row["bizonylat_kelte"] = DateTime.Now.ToString("yyyy-MM-dd");
            row["osszeg"] = -Convert.ToDouble(voucher["osszeg"]);
            // The new voucher points to the original's number, as the reversal invoice points to
            // its original.
            row["storno"] = voucher["sorszam"];
            row["stornoed"] = 1;
            row["megjegyzes"] = stornonum + " sorszámú sztornó számla";
            stornoVoucher.Tables["penztari_bizonylatok"].Rows.Add(row);

            DataSet stornoLines = new DataSet();
            Document.SetPenztariBizonylatTetelekDataSetTableAndColumn(stornoLines);
            DataRow line = stornoLines.Tables["penztari_bizonylat_tetelek"].NewRow();
            line["jogcim"] = "Kimenő számla sztornó";
            line["bizonylatszam"] = stornonum;
            line["szovegid"] = idSzoveg;
            line["szoveg"] = szovegSzoveg;
            // The single line carries the whole negated amount, so line and header totals agree.
            line["osszeg"] = row["osszeg"];
            stornoLines.Tables["penztari_bizonylat_tetelek"].Rows.Add(line);

            if (DB.Interface.writePenztarBizonylat(row, stornoLines, voucher) < 0)
                MessageBox.Show("A számlához tartozó pénztárbizonylat sztornójának mentése sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region Print
        private void printBtn_Click(object sender, EventArgs e)
        {
            printSelected(false);
        }

        private void pdfBtn_Click(object sender, EventArgs e)
        {
            printSelected(true);
        }

        private void printSelected(bool pdf)
        {
            // Drafts in the selection are dropped without a message; the warning appears only when
            // none of the selected invoices is finalised.
            List<int> ids = selectedRows().Where(isLocked).Select(r => Convert.ToInt32(r["id"])).ToList();
            if (ids.Count == 0)
            {
                MessageBox.Show("Nyomtatni csak lezárt számlát lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // PDF uses the configured copy count; printing asks for it and stops unless the dialog
            // returns Yes.
            int copies = Settings.Invoice.Copies;
            if (!pdf)
            {
                PrintCopiesDialog inputDialog = new PrintCopiesDialog();
                if (inputDialog.ShowDialog(this) != DialogResult.Yes)
                    return;
                copies = inputDialog.copies;
            }
            MultiPrinter.printDocuments(DocumentType.Invoice, ids, this, copies, pdf);
            reload();
        }

        /// <summary>Prints the list as shown (filtered and sorted).</summary>
        private void listPrintBtn_Click(object sender, EventArgs e)
        {
            // Nothing is printed before a year is loaded or when the filter leaves no rows.
            if (invoicesView == null || invoicesView.Count == 0)
                return;
            // invoiceList removes the rows as it lays them out, so it gets a copy.
            var list = new PrintEngine.Documents.invoiceList(invoicesView.ToTable(), Settings.Business, Settings.Invoice);
            var printer = new pDocumentPrinter(list, Settings.Printer);
            CustomPrintPreview printPreview = new CustomPrintPreview(printer, true);
            printPreview.ShowDialog(this);
            // The preview's print and PDF buttons close it and name what is to be done.
            string action = printPreview.furtherAction;
            printPreview.Dispose();
            if (action == "print")
            {
                // Mono's preview leaves its own print controller on the document.
                printer.PrintController = new StandardPrintController();
                printer.Print();
            }
            else if (action == "pdf")
            {
                SaveFileDialog sfd = new SaveFileDialog { Filter = "PDF fájl (*.pdf)|*.pdf", FileName = "szamlalista.pdf" };
                // The PDF gets a fresh table and document, since the preview's document has
                // already used up its own copy.
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    new pDocumentPDFMaker(new PrintEngine.Documents.invoiceList(invoicesView.ToTable(), Settings.Business, Settings.Invoice)).savePDF(sfd.FileName);
            }
        }
        #endregion

        #region E-mail, NAV, accounting
        private void emailBtn_Click(object sender, EventArgs e)
        {
            sendByEmail(false);
        }

        private void reminderBtn_Click(object sender, EventArgs e)
        {
            sendByEmail(true);
        }

        private void sendByEmail(bool reminder)
        {
            // The module switch is checked first, before a row is needed.
            if (!Settings.Module.DocumentSender)
            {
                MessageBox.Show("A bizonylatküldő modul nincs engedélyezve.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataRow row = selectedRow();
            if (row == null) return;
            if (!isLocked(row))
            {
                MessageBox.Show("Csak lezárt számla küldhető el.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The dialog is prefilled with the partner's address and the reminder or normal
            // subject and body; what is sent is read back from the form, so edits there count.
            emailerForm form = new emailerForm(partnerEmail(row),
                reminder ? Settings.DocumentSender2_Subject : Settings.DocumentSender_Subject,
                reminder ? Settings.DocumentSender2_Message : Settings.DocumentSender_Message);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                // The wait cursor covers building and sending the PDF, which runs on the UI
                // thread.
                bool sent = sendInvoice(Convert.ToInt32(row["id"]), reminder, form.recipient, form.subject, form.message);
                Cursor.Current = Cursors.Default;
                if (sent)
                    MessageBox.Show("A számla elküldése sikeres volt.", "Küldés", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            form.Dispose();
        }

        /// <summary>The partner's e-mail address from the partner table, or "" when unknown.</summary>
        private string partnerEmail(DataRow row)
        {
            // A row without a partner id gets no address; otherwise the whole partner table is
            // read and searched by id.
            if (row["partnerid"] == DBNull.Value)
                return "";
            DataSet partners = new DataSet();
            if (!DB.Interface.readPartners(partners))
                return "";
            DataRow[] rows = partners.Tables["partners"].Select("id = " + Convert.ToInt32(row["partnerid"]));
            // Empty when the partner is missing or the table has no email column.
            return rows.Length > 0 && partners.Tables["partners"].Columns.Contains("email") ? rows[0]["email"].ToString() : "";
        }

        /// <summary>Builds the invoice document and hands it to the mail API as a PDF.</summary>
        private bool sendInvoice(int invoiceid, bool reminder, string recipient, string subject, string message)
        {
            DataSet invoice = new DataSet();
            DataSet items = new DataSet();
            Document.SetItemsDataSetTableAndColumns(items);
            if (!DB.Interface.readInvoice(invoice, invoiceid) || !DB.Interface.readItems(items, invoiceid))
                return false;
            DataRow invoiceRow = invoice.Tables["invoices"].Rows[0];
            // The stored items lack the line amounts the invoice document prints, so they are
            // filled in first.
            foreach (DataRow item in items.Tables["items"].Rows)
                calculatePrices(invoiceRow, item);
            pDocument document = new PrintEngine.Documents.invoice(invoice, items, Settings.Business, Settings.Invoice);
            // These fields go with the PDF to the mail call, in their stored text form.
            Dictionary<string, string> extra = new Dictionary<string, string>()
            {
                { "partnername", invoiceRow["partnername"].ToString() },
                { "totalprice", invoiceRow["totalprice"].ToString() },
                { "currency", invoiceRow["currency"].ToString() },
                { "paydate", invoiceRow["paydate"].ToString() },
            };
            // A reminder goes through the second send call, an invoice through the first.
            bool sent = reminder
                ? HTTP.SendEmailWithDocumentAsPDF2(document, DocumentType.Invoice, invoiceRow["invoicenum"].ToString(), recipient, subject, message, extra)
                : HTTP.SendEmailWithDocumentAsPDF(document, DocumentType.Invoice, invoiceRow["invoicenum"].ToString(), recipient, subject, message, extra);
            // With the upload setting on, a sent invoice is also uploaded.
            if (sent && !reminder && Settings.Special.UploadInvoices)
            {
                // The upload uses a newly built document, not the one already sent; an upload
                // failure only warns, and the send still counts as done.
                if (!HTTP.UploadDocumentAsPDF(new PrintEngine.Documents.invoice(invoice, items, Settings.Business, Settings.Invoice), invoiceRow["invoicenum"].ToString()))
                    MessageBox.Show("A számla feltöltése sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return sent;
        }

        /// <summary>
        /// The line amounts the printed invoice reads, from the stored price, quantity, discount
        /// and tax; a foreign-currency invoice has no VAT. As MultiPrinter computes them.
        /// </summary>
        private static void calculatePrices(DataRow invoiceRow, DataRow item)
        {
            // Example, domestic invoice: price 1000, quantity 2, discount 10 and tax 27 give t
            // 0.27, value 1000 times 2 times 0.9 = 1800, taxprice 1270, taxvalue 486 and subtotal
            // 2286; with currencyType other than 0, t is 0, so taxvalue is 0 and subtotal equals
            // value.
            double t = Convert.ToInt16(invoiceRow["currencyType"]) == 0 ? Convert.ToDouble(item["producttax"]) / 100 : 0;
            double price = Convert.ToDouble(item["productprice"]);
            double value = price * Convert.ToDouble(item["productquantity"]) * (1 - Convert.ToDouble(item["productdiscount"]) / 100);
            item["producttaxprice"] = price * (1 + t);
            item["productvalue"] = value;
            item["producttaxvalue"] = value * t;
            item["productsubtotal"] = value + value * t;
        }

        private void navReportBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null) return;
            if (!isLocked(row))
            {
                MessageBox.Show("Csak lezárt számla jelenthető.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // The report is started by invoice number, and the reload afterwards picks up any NAV
            // columns it changed.
            bool sent = HTTP.InvokeNAVReport(row["invoicenum"].ToString());
            Cursor.Current = Cursors.Default;
            if (sent)
                MessageBox.Show("A számla adatai továbbításra kerültek a NAV felé.", "NAV jelentés", MessageBoxButtons.OK, MessageBoxIcon.Information);
            reload();
        }

        private void navStatusBtn_Click(object sender, EventArgs e)
        {
            DataRow row = selectedRow();
            if (row == null) return;
            // The status is read again, so a report made since the list was loaded shows.
            DataSet invoice = new DataSet();
            if (!DB.Interface.readInvoice(invoice, Convert.ToInt32(row["id"])))
                return;
            Util.HandleForm(new NAVStatusForm(invoice.Tables["invoices"].Rows[0]), this);
        }

        private void accountingBtn_Click(object sender, EventArgs e)
        {
            // The accounting window opens on its own; nothing from this list is passed to it.
            Util.HandleForm(new accountingForm(), this);
        }
        #endregion
    }
}
