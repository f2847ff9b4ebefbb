/*
 * Shows one year's receive documents in a read-only grid bound to the DataView of the
 * "receivedocs" table, with buttons to open documents in receiveForm, delete unlocked ones, print
 * them or save them to PDF. The constructor reads currencies and the list of years, adds the
 * current year if it is missing and loads that year. A failed read closes the form, and the second
 * constructor checks IsDisposed before going on. applyFilter rebuilds the row filter from the
 * optional baseFilter and the ReceiveFilterForm's FilterString, and runs again after every reload,
 * because each load creates a new DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Szamlazo.PrintEngine;

namespace Szamlazo.StockControls {
    /// <summary>
    /// Bevételezések listája: egy év bevételezései a ReceiveFilterForm szűrőjével. Innen nyitható,
    /// új, törölhető (csak piszkozat), nyomtatható és PDF-be menthető a kijelölt bevételezés.
    /// </summary>
    public class receiveDocsForm : ExtendedForm {
        private ComboBox yearBox;
        private ExtendedGridView docsView;
        private Label filterLbl;
        /// <summary>
        /// Replaced by each loadDocs call, and the grid is rebound to the new table.
        /// </summary>
        private DataSet docsDataSet;
        private DataSet currenciesDataSet;
        /// <summary>
        /// Kept for the form's lifetime so filter settings persist between openings of the dialog.
        /// </summary>
        private ReceiveFilterForm filterForm;
        // Egy partner vagy egy termék bizonylataira szűkítő feltétel; a szűrőablak feltétele ehhez adódik.
        private string baseFilter = "";

        public receiveDocsForm() {
            Text = "Bevételezések";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(980, 560);
            MinimumSize = new Size(700, 400);

            var yearLbl = new Label { Text = "Év:", Location = new Point(10, 14), AutoSize = true };
            yearBox = new ComboBox { Location = new Point(40, 10), Size = new Size(80, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            // SelectionChangeCommitted fires only on a user choice, not when the constructor sets
            // SelectedItem, so the initial load is not repeated.
            yearBox.SelectionChangeCommitted += (s, e) => loadDocs();
            filterLbl = new Label { Location = new Point(140, 14), AutoSize = true, ForeColor = Color.DarkRed };

            docsView = new ExtendedGridView {
                Location = new Point(10, 40),
                Size = new Size(960, 470),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            addColumn("receivedocnum", "Sorszám", 100, null);
            // The format is applied by the column's cell style; "N2" shows two decimals with group
            // separators.
            addColumn("receivedate", "Bevételezés", 90, "yyyy.MM.dd.");
            addColumn("completedate", "Teljesítés", 90, "yyyy.MM.dd.");
            addColumn("partnername", "Szállító", 220, null);
            addColumn("invoicenum", "Számla", 110, null);
            addColumn("price", "Nettó", 90, "N2");
            addColumn("taxvalue", "ÁFA", 80, "N2");
            addColumn("totalprice", "Bruttó", 90, "N2");
            addColumn("currency", "Pénznem", 60, null);
            docsView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) openBtn_Click(s, e); };

            var buttons = new FlowLayoutPanel {
                Location = new Point(10, 518), Size = new Size(960, 34),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            addButton(buttons, "Új", newBtn_Click);
            addButton(buttons, "Megnyitás", openBtn_Click);
            addButton(buttons, "Törlés", deleteBtn_Click);
            addButton(buttons, "Szűrés", filterBtn_Click);
            addButton(buttons, "Szűrés törlése", clearFilterBtn_Click);
            addButton(buttons, "Nyomtatás", printBtn_Click);
            addButton(buttons, "PDF mentés", pdfBtn_Click);
            addButton(buttons, "Bezárás", (s, e) => Close());

            Controls.AddRange(new Control[] { yearLbl, yearBox, filterLbl, docsView, buttons });

            currenciesDataSet = new DataSet();
            // Returns early so nothing else is built; the other constructor tests IsDisposed after
            // this one returns.
            if (!DB.Interface.readCurrencies(currenciesDataSet)) { Close(); return; }
            filterForm = new ReceiveFilterForm(currenciesDataSet);

            List<string> years = new List<string>();
            if (!DB.Interface.getReceiveDocYears(years)) { Close(); return; }
            string thisYear = DateTime.Now.Year.ToString();
            // The current year is added even with no documents yet, so that setting SelectedItem
            // to it finds a matching item.
            if (!years.Contains(thisYear)) years.Add(thisYear);
            yearBox.Items.AddRange(years.ToArray());
            yearBox.SelectedItem = thisYear;
            loadDocs();
            // The handler reads the field at close time, so it disposes whichever filter dialog
            // the field holds then.
            FormClosed += (s, e) => filterForm.Dispose();
        }

        /// <summary>
        /// Egy partner (a partnerkód bejelölve a szűrőablakban) vagy egy termék bevételezései.
        /// </summary>
        public receiveDocsForm(FilterMode filterMode, int id) : this() {
            if (IsDisposed) return;
            if (filterMode == FilterMode.PartnerFilter) {
                // Replaces the dialog with one set up for this partner id.
                filterForm = new ReceiveFilterForm(currenciesDataSet, id);
                // Restricts rows to the partner regardless of what the user later sets in the
                // dialog.
                baseFilter = "partnerid = " + id;
            } else {
                List<int> receiveids = new List<int>();
                // Collects the ids of receive documents that have items of this product.
                if (!DB.Interface.readReceiveItemsByProduct(receiveids, id)) { Close(); return; }
                // With no matching documents, "id = -1" keeps the grid empty instead of dropping
                // the restriction; ids 4 and 9 give "id IN (4,9)".
                baseFilter = receiveids.Count > 0 ? "id IN (" + String.Join(",", receiveids) + ")" : "id = -1";
            }
            // this() has already loaded and filtered with an empty baseFilter, so the filter is
            // applied again.
            applyFilter();
        }

        private void addColumn(string property, string header, int width, string format) {
            var column = new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, Width = width };
            if (format != null) column.DefaultCellStyle.Format = format;
            docsView.Columns.Add(column);
        }

        private static void addButton(FlowLayoutPanel panel, string text, EventHandler handler) {
            var button = new Button { Text = text, AutoSize = true, Height = 28 };
            button.Click += handler;
            panel.Controls.Add(button);
        }

        private void loadDocs() {
            docsDataSet = new DataSet();
            // Reads only the documents of the year shown in the combo box, using the item's text.
            if (!DB.Interface.readReceiveDocs(docsDataSet, yearBox.SelectedItem.ToString())) return;
            docsView.DataSource = docsDataSet.Tables["receivedocs"].DefaultView;
            applyFilter();
        }

        private void applyFilter() {
            string filter = filterForm.FilterString ?? "";
            // The label reflects only the dialog's filter, so a partner or product restriction
            // alone does not show it.
            filterLbl.Text = filter.Length > 0 ? "Szűrés bekapcsolva" : "";
            if (baseFilter != "")
                filter = (filter == "") ? baseFilter : "(" + baseFilter + ") AND (" + filter + ")";
            docsDataSet.Tables["receivedocs"].DefaultView.RowFilter = filter;
        }

        private List<int> selectedIds() {
            List<int> ids = new List<int>();
            foreach (DataGridViewRow row in docsView.SelectedRows)
                ids.Add(Convert.ToInt32(((DataRowView)row.DataBoundItem)["id"]));
            // The list is reversed before being returned; MultiPrinter gets the ids in this order.
            ids.Reverse();
            return ids;
        }

        private void newBtn_Click(object sender, EventArgs e) {
            // The list is reloaded after HandleForm returns.
            Util.HandleForm(new receiveForm(), this);
            loadDocs();
        }

        private void openBtn_Click(object sender, EventArgs e) {
            if (docsView.CurrentRow == null) return;
            // The id comes from the current row, not from the full selection used by printing.
            Util.HandleForm(new receiveForm(Convert.ToInt32(((DataRowView)docsView.CurrentRow.DataBoundItem)["id"])), this);
            loadDocs();
        }

        private void deleteBtn_Click(object sender, EventArgs e) {
            if (docsView.CurrentRow == null) return;
            int id = Convert.ToInt32(((DataRowView)docsView.CurrentRow.DataBoundItem)["id"]);
            // Locked documents are refused before the confirmation is asked.
            if (DB.Interface.isDocumentLocked(DocumentType.ReceiveDoc, id)) {
                MessageBox.Show("Lezárt bevételezés nem törölhető.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Biztosan törli a kijelölt piszkozatot?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            if (DB.Interface.deleteReceiveDoc(id)) loadDocs();
        }

        private void filterBtn_Click(object sender, EventArgs e) {
            // The filter is reapplied only on OK; Cancel leaves the current RowFilter.
            if (filterForm.ShowDialog(this) == DialogResult.OK) applyFilter();
        }

        private void clearFilterBtn_Click(object sender, EventArgs e) {
            // Clears only the dialog's conditions; baseFilter stays in force.
            filterForm.reset();
            applyFilter();
        }

        private void printBtn_Click(object sender, EventArgs e) {
            List<int> ids = selectedIds();
            if (ids.Count == 0) return;
            PrintCopiesDialog copiesDialog = new PrintCopiesDialog();
            // Goes on only on DialogResult.Yes from the copies dialog.
            if (copiesDialog.ShowDialog(this) != DialogResult.Yes) return;
            MultiPrinter.printDocuments(DocumentType.ReceiveDoc, ids, this, copiesDialog.copies);
            // Reloads after printing, unlike the PDF path below.
            loadDocs();
        }

        private void pdfBtn_Click(object sender, EventArgs e) {
            List<int> ids = selectedIds();
            if (ids.Count == 0) return;
            // Passes one copy and true as the last argument, without a copies dialog or a reload.
            MultiPrinter.printDocuments(DocumentType.ReceiveDoc, ids, this, 1, true);
        }
    }
}
