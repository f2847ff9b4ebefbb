/*
 * Editing, searching and list handling for the product form, sharing productsDataSet, the
 * productsView grid, the current index and the edit boxes with the other parts of the class.
 * newProduct locks the list and the toolbar until the save-new or abort handler calls
 * endNewProduct. Both save paths copy the boxes into a row with writeProductRow, write the whole
 * DataSet through Interface.writeProducts, undo with RejectChanges on a negative result and reload
 * with loadProducts. Search builds a DataTable.Select expression in filterString from pieces
 * guarded by checkboxes, each ending in " AND ", and showFilteredProducts refills the grid from
 * it. Price boxes show an amount with the currency suffix, drop the suffix on focus and recompute
 * net, gross and tax when left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using static Szamlazo.DB;
using Szamlazo.InvoiceControls;
using Szamlazo.StockControls;
using Szamlazo.Export;
using Szamlazo.Import;

namespace Szamlazo.DataForms {
    public partial class productsForm {
        /// <summary>
        /// A kiválasztott termék (kiválasztó módban a Kiválaszt gomb tölti ki).
        /// </summary>
        public Product SelectedProduct {
            get {
                return product;
            }
        }

        /// <summary>
        /// A keresés szűrőfeltétele a termékek táblájára ("" = minden termék).
        /// </summary>
        private string filterString = "";

        #region Új termék, mentés, törlés

        /// <summary>
        /// Új termék felvitelének kezdete: az űrlap alapértékekkel, a lista letiltva.
        /// </summary>
        private void newProduct() {
            // Switches to the data tab first; tabControl1_SelectedIndexChanged keeps it there
            // while newControls is visible.
            tabControl1.SelectedTab = dataPage;
            // With the grid, toolbar and context menu disabled, the selection cannot change and
            // overwrite the boxes while a new product is being entered.
            productsView.Enabled = false;
            toolStrip1.Enabled = false;
            editControls.Visible = false;
            searchControls.Visible = false;
            newControls.Visible = true;
            externalGroupBox.Enabled = false;
            customGroupBox3.Enabled = false;
            contextMenuStrip.Enabled = false;

            nameBox.Enabled = true;
            nameBox.Text = "";
            engNameBox.Enabled = true;
            engNameBox.Text = "";
            codeBox.Enabled = true;
            codeBox.Text = "";
            typeBox.Enabled = true;
            typeBox.SelectedIndex = 0;
            subTypeBox.Enabled = true;
            subTypeBox.SelectedIndex = 0;
            unitBox.Enabled = true;
            // Alapértelmezett mennyiségi egység a "db", ha van ilyen.
            if (unitDataSet.Tables["units"].Select("abbrev='db'").Length != 0) {
                // Selects the id of the unit whose abbrev is db; without one, the first unit is
                // used, and with no units the box stays as it is.
                unitBox.SelectedValue = unitDataSet.Tables["units"].Select("abbrev='db'")[0]["id"];
            } else if (unitBox.Items.Count > 0) {
                unitBox.SelectedIndex = 0;
            }
            kozvBox.Enabled = true;
            kozvBox.Checked = false;
            elolegBox.Enabled = true;
            elolegBox.Checked = false;
            navBtn.Enabled = true;
            // Back to the base item group only; subTypeBox_SelectedIndexChanged adds the subtype
            // group later.
            navEditor.Groups = new List<string>() { "tetel" };
            navEditor.Value = "";

            importnumBox.Enabled = true;
            importnumBox.Text = "";
            // Cleared so the new product does not take over the product codes of the product shown
            // before.
            productcodes_json = "";
            generalLedgerNumberBox.Enabled = true;
            generalLedgerNumberBox.Text = "";
            commentBox.Enabled = true;
            commentBox.Text = "";
            descriptionBox.Enabled = true;
            descriptionBox.Text = "";

            taxBox.Enabled = true;
            if (taxBox.Items.Count > 0) taxBox.SelectedIndex = 0;
            priceBox.Enabled = true;
            // Written in the "amount currency" form that priceFromBox strips off again when
            // saving.
            priceBox.Text = string.Format("{0:0.00} " + Constants.currency, 0);
            price2Box.Enabled = true;
            price2Box.Text = string.Format("{0:0.00} " + Constants.currency, 0);
            tax2Box.Enabled = true;
            tax2Box.Text = string.Format("{0:0.00} " + Constants.currency, 0);

            stockTypeBox.Enabled = true;
            stockTypeBox.SelectedIndex = 0;
            stockSizeBox.Enabled = true;
            // "-" means no stock size; writeProductRow never writes stockSize.
            stockSizeBox.Text = "-";
            minStockSizeBox.Enabled = true;
            minStockSizeBox.Text = "";
            // Stock type 0 is selected, and stockTypeBox_SelectionChangeCommitted enables factory
            // numbers only for index 2.
            factoryNumCheckBox.Enabled = false;
            factoryNumCheckBox.Checked = false;
            factoryNumsBtn.Enabled = false;
            purchasePriceBox.Enabled = true;
            purchasePriceBox.Text = string.Format("{0:0.00} {1}", 0, Constants.currency);
            purchaseTaxPriceBox.Enabled = true;
            purchaseTaxPriceBox.Text = string.Format("{0:0.00} {1}", 0, Constants.currency);

            formTitleLabel2.Visible = true;
            formSubTitle.Visible = true;
            formSubTitle.Text = "Új termék";

            validate(this, new EventArgs());
            nameBox.Focus();
        }

        /// <summary>
        /// Az új termék felvitelének vége (mentés vagy elvetés után): a szerkesztés gombjai és a
        /// lista újra elérhetők.
        /// </summary>
        private void endNewProduct() {
            newControls.Visible = false;
            editControls.Visible = true;
            productsView.Enabled = true;
            toolStrip1.Enabled = true;
            externalGroupBox.Enabled = true;
            customGroupBox3.Enabled = true;
            // The context menu follows invoicesBtn's enabled state instead of simply being
            // switched back on.
            contextMenuStrip.Enabled = invoicesBtn.Enabled;
        }

        /// <summary>
        /// Az űrlap mezőit a termék sorába írja (a készlet méretét nem: azt a bizonylatok vezetik).
        /// </summary>
        private void writeProductRow(DataRow productRow) {
            productRow["name"] = nameBox.Text;
            productRow["engname"] = engNameBox.Text;
            productRow["code"] = codeBox.Text;
            // Type, subtype and stock type are stored as combo indexes, so the order of the combo
            // items must match the stored codes.
            productRow["type"] = typeBox.SelectedIndex;
            productRow["subtype"] = subTypeBox.SelectedIndex;
            // Unit and tax are stored as the combo's SelectedValue, the id from the bound table.
            productRow["unit"] = unitBox.SelectedValue;
            productRow["product_kozv_szolg"] = kozvBox.Checked ? 1 : 0;
            productRow["product_eloleg_tipus"] = elolegBox.Checked ? 1 : 0;
            productRow["product_nav_json"] = navEditor.Value;
            productRow["importnum"] = importnumBox.Text;
            productRow["productcodes_json"] = productcodes_json;
            productRow["general_ledger_number"] = generalLedgerNumberBox.Text;
            productRow["comment"] = commentBox.Text;
            productRow["description"] = descriptionBox.Text;
            productRow["price"] = priceFromBox(priceBox);
            productRow["tax"] = taxBox.SelectedValue;
            productRow["stockType"] = stockTypeBox.SelectedIndex;
            if (minStockSizeBox.TextLength > 0) {
                // Parsed with the current culture; Parse throws on text that is not a number, so
                // validate must have rejected such text first.
                productRow["minStockSize"] = double.Parse(minStockSizeBox.Text);
            } else {
                productRow["minStockSize"] = DBNull.Value;
            }
            // Stored as 1 only when the box is checked and the stock type index is 2.
            productRow["factoryNums"] = (factoryNumCheckBox.Checked && stockTypeBox.SelectedIndex == 2) ? 1 : 0;
            productRow["purchaseprice"] = priceFromBox(purchasePriceBox);
        }

        /// <summary>
        /// Az ár a szövegdobozból, a pénznem nélkül; üres doboz 0.
        /// </summary>
        private double priceFromBox(TextBox box) {
            // TrimEnd removes any trailing spaces and currency characters one by one, not the
            // suffix as a whole; with currency "EUR", "12.50 EUR" gives "12.50".
            string text = box.Text.TrimEnd((" " + Constants.currency).ToCharArray());
            // An empty box gives 0; any other text goes to double.Parse with the current culture.
            return text.Length > 0 ? double.Parse(text) : 0;
        }

        /// <summary>
        /// A kiválasztott áfakulcs százaléka.
        /// </summary>
        private double selectedTaxPercentage() {
            // Looks up the selected tax id in the taxes table and takes the first match, so the
            // selected value must exist there.
            return Convert.ToDouble(taxDataSet.Tables["taxes"].Select("id=" + taxBox.SelectedValue)[0]["percentage"]);
        }

        /// <summary>
        /// A listában kijelölt termék sora, vagy null, ha nincs kijelölt termék.
        /// </summary>
        private DataRow currentProductRow() {
            // current is the grid index of the selected row. The grid rows are filled by
            // addProductToGV rather than bound, so the table row is found through the id cell.
            if (current < 0 || current >= productsView.Rows.Count) return null;
            return productsDataSet.Tables["products"].Select("id=" + productsView.Rows[current].Cells["id"].Value)[0];
        }

        private void newButton_Click(object sender, EventArgs e) {
            newProduct();
        }

        private void saveNewBtn_ButtonClick(object sender, EventArgs e) {
            // A fókusz elvételével lefutnak az árdobozok Leave eseményei.
            saveNewBtn.Focus();
            validate(this, new EventArgs());
            if (!isValid) {
                MessageBox.Show("Kérem javítsa a hibásan kitöltött mezőket.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DataRow newRow = productsDataSet.Tables["products"].NewRow();
            // Set here because writeProductRow leaves stockSize alone; a new product starts with 0
            // in stock.
            newRow["stockSize"] = 0;
            writeProductRow(newRow);
            productsDataSet.Tables["products"].Rows.Add(newRow);
            // A negative result means the write failed; otherwise it is used as the new product's
            // id.
            int id = Interface.writeProducts(productsDataSet);
            if (id < 0) {
                // Drops the unsaved added row, so that a retry does not add it a second time.
                productsDataSet.Tables["products"].RejectChanges();
                return;
            }
            selectedProductID = id;
            endNewProduct();
            // Reloads the list and selects the new product by its id.
            loadProducts(id);
        }

        private void abortButton_Click(object sender, EventArgs e) {
            endNewProduct();
            // Goes back to the row still selected in the grid, or to -1 when none is selected.
            select(productsView.SelectedRows.Count > 0 ? productsView.SelectedRows[0].Index : -1);
        }

        private void saveButton_Click(object sender, EventArgs e) {
            // Taking focus off the price boxes runs their Leave handlers, so the boxes hold
            // formatted and recomputed prices before they are read.
            saveBtn.Focus();
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            validate(this, new EventArgs());
            if (!isValid) {
                MessageBox.Show("Kérem javítsa a hibásan kitöltött mezőket.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The id is read first, because loadProducts replaces the table rows.
            int id = Convert.ToInt32(productRow["id"]);
            writeProductRow(productRow);
            if (Interface.writeProducts(productsDataSet) < 0) {
                // Rolls back the changes made to the row; the reload below runs in both cases.
                productsDataSet.Tables["products"].RejectChanges();
            }
            // Az elmentett (vagy ütközéskor a tárolt) adatok újraolvasása.
            loadProducts(id);
        }

        private void deleteButton_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            if (MessageBox.Show("Biztosan törölni kívánja a kijelölt terméket (" + productRow["name"] + ")?", "Törlés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            int id = Convert.ToInt32(productRow["id"]);
            // Only marks the row; the write below removes it from the database.
            productRow.Delete();
            if (Interface.writeProducts(productsDataSet) < 0) {
                productsDataSet.Tables["products"].RejectChanges();
                // On failure the row is restored and the same product is selected again.
                loadProducts(id);
                return;
            }
            // A termék gyári számai is törlődnek.
            Interface.deleteFactoryNums(id);
            // Reloads without an id, since the deleted product cannot be selected.
            loadProducts();
        }

        #endregion

        #region Keresés

        private void searchBtn_Click(object sender, EventArgs e) {
            // The filter is rebuilt from empty on each search.
            filterString = "";
            addTextFilter(nameCheckBox, nameSearchBox, "name");
            addTextFilter(engNameCheckBox, engNameSearchBox, "engname");
            addTextFilter(codeCheckBox, codeSearchBox, "code");
            addTextFilter(importnumCheckBox, importnumSearchBox, "importnum");
            addTextFilter(generalLedgerNumberCheckBox, generalLedgerNumberSearchBox, "general_ledger_number");
            addTextFilter(commentCheckBox, commentSearchBox, "comment");
            addTextFilter(descriptionCheckBox, descriptionSearchBox, "description");
            if (typeCheckBox.Checked) {
                // Three-state checkboxes: Checked means equal, while Indeterminate, where Checked
                // is also true, means not equal; type index 1 in the indeterminate state gives
                // "type <> 1 AND ".
                filterString += "type " + (typeCheckBox.CheckState == CheckState.Checked ? "=" : "<>") + " " + typeSearchBox.SelectedIndex + " AND ";
            }
            // Unit and tax need a selected value; without one the condition is left out.
            if (unitCheckBox.Checked && unitSearchBox.SelectedValue != null) {
                filterString += "unit " + (unitCheckBox.CheckState == CheckState.Checked ? "=" : "<>") + " " + unitSearchBox.SelectedValue + " AND ";
            }
            if (taxCheckBox.Checked && taxSearchBox.SelectedValue != null) {
                filterString += "tax " + (taxCheckBox.CheckState == CheckState.Checked ? "=" : "<>") + " " + taxSearchBox.SelectedValue + " AND ";
            }
            addRangeFilter(priceCheckBox, fromPriceSearchBox, toPriceSearchBox, "price");
            // The stock conditions apply only when the stock control module is switched on.
            if (Settings.Module.StockControl) {
                if (stockTypeCheckBox.Checked) {
                    filterString += "stockType " + (stockTypeCheckBox.CheckState == CheckState.Checked ? "=" : "<>") + " " + stockTypeSearchBox.SelectedIndex + " AND ";
                }
                addNumberFilter(stockSizeCheckBox, stockSizeSearchBox, "stockSize");
                addNumberFilter(minStockSizeCheckBox, minStockSizeSearchBox, "minStockSize");
                if (inStockCheckBox.Checked) {
                    // Checked keeps products in stock, Indeterminate keeps those with zero or
                    // negative stock.
                    filterString += (inStockCheckBox.CheckState == CheckState.Checked ? "stockSize > 0" : "stockSize <= 0") + " AND ";
                }
                if (factoryNumSearchCheckBox.Checked) {
                    filterString += "factoryNums = " + (factoryNumSearchCheckBox.CheckState == CheckState.Checked ? "1" : "0") + " AND ";
                }
                addRangeFilter(purchasePriceCheckBox, fromPurchasePriceSearchBox, toPurchasePriceSearchBox, "purchaseprice");
            }
            // Az utolsó " AND " levágása.
            if (filterString.EndsWith(" AND ")) filterString = filterString.Substring(0, filterString.Length - 5);
            // With the name condition "abc" and a lower price bound of 100, the filter is "name
            // LIKE '%abc%' AND (price >= 100)" after the trailing AND is cut off.
            showFilteredProducts();
        }

        /// <summary>
        /// Szöveges feltétel: bejelölve tartalmazza, köztes állapotban nem tartalmazza a szöveget.
        /// </summary>
        private void addTextFilter(CheckBox checkBox, TextBox box, string column) {
            // A checked box with an empty text box adds nothing.
            if (checkBox.Checked && box.TextLength > 0) {
                filterString += column + (checkBox.CheckState == CheckState.Checked ? " LIKE '%" : " NOT LIKE '%") + Util.FormatForLike(box.Text) + "%' AND ";
            }
        }

        /// <summary>
        /// Szám feltétel: bejelölve egyenlő, köztes állapotban nem egyenlő.
        /// </summary>
        private void addNumberFilter(CheckBox checkBox, TextBox box, string column) {
            double number;
            // Typed numbers are parsed with the current culture and written with the invariant
            // culture, so the expression always uses a decimal point.
            if (checkBox.Checked && double.TryParse(box.Text, out number)) {
                filterString += column + (checkBox.CheckState == CheckState.Checked ? " = " : " <> ") + number.ToString(CultureInfo.InvariantCulture) + " AND ";
            }
        }

        /// <summary>
        /// Ártartomány: bejelölve a tartományon belül, köztes állapotban kívül. Az üres határ nem
        /// számít.
        /// </summary>
        private void addRangeFilter(CheckBox checkBox, TextBox fromBox, TextBox toBox, string column) {
            if (!checkBox.Checked) return;
            double from, to;
            bool hasFrom = double.TryParse(fromBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()), out from);
            bool hasTo = double.TryParse(toBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()), out to);
            // When neither bound parses, the range adds no condition.
            if (!hasFrom && !hasTo) return;
            List<string> bounds = new List<string>();
            // Inside the range the bounds are joined with AND, for example "(price >= 100 AND
            // price <= 500)"; outside it they are joined with OR, "(price < 100 OR price > 500)".
            // With only one bound there is a single comparison.
            if (checkBox.CheckState == CheckState.Checked) {
                if (hasFrom) bounds.Add(column + " >= " + from.ToString(CultureInfo.InvariantCulture));
                if (hasTo) bounds.Add(column + " <= " + to.ToString(CultureInfo.InvariantCulture));
                filterString += "(" + string.Join(" AND ", bounds) + ") AND ";
            } else {
                if (hasFrom) bounds.Add(column + " < " + from.ToString(CultureInfo.InvariantCulture));
                if (hasTo) bounds.Add(column + " > " + to.ToString(CultureInfo.InvariantCulture));
                filterString += "(" + string.Join(" OR ", bounds) + ") AND ";
            }
        }

        /// <summary>
        /// A listát a szűrőnek megfelelő termékekkel tölti fel újra.
        /// </summary>
        private void showFilteredProducts() {
            // The sort is saved first, because the rows added again below are not sorted.
            var tempSortedCol = productsView.SortedColumn;
            var tempSortDir = productsView.SortOrder;
            productsView.Rows.Clear();
            // Select with an empty filter returns every row.
            foreach (DataRow productRow in productsDataSet.Tables["products"].Select(filterString)) {
                addProductToGV(productRow);
            }
            if (tempSortDir != SortOrder.None) productsView.Sort(tempSortedCol, tempSortDir == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            // An empty result clears the form through select(-1); otherwise the first row is
            // selected, and the SelectionChanged handler loads it.
            if (productsView.Rows.Count == 0) {
                select(-1);
            } else {
                productsView.ClearSelection();
                productsView.Rows[0].Selected = true;
            }
        }

        private void clearSearchBtn_Click(object sender, EventArgs e) {
            // Unchecked turns off both the checked and the indeterminate state.
            foreach (CheckBox checkBox in new CheckBox[] { nameCheckBox, engNameCheckBox, codeCheckBox, importnumCheckBox, generalLedgerNumberCheckBox, commentCheckBox, descriptionCheckBox, typeCheckBox, unitCheckBox, taxCheckBox, priceCheckBox, stockTypeCheckBox, stockSizeCheckBox, minStockSizeCheckBox, inStockCheckBox, factoryNumSearchCheckBox, purchasePriceCheckBox }) {
                checkBox.CheckState = CheckState.Unchecked;
            }
            foreach (TextBox box in new TextBox[] { nameSearchBox, engNameSearchBox, codeSearchBox, importnumSearchBox, generalLedgerNumberSearchBox, commentSearchBox, descriptionSearchBox, fromPriceSearchBox, toPriceSearchBox, stockSizeSearchBox, minStockSizeSearchBox, fromPurchasePriceSearchBox, toPurchasePriceSearchBox }) {
                box.Text = "";
            }
            typeSearchBox.SelectedIndex = 0;
            stockTypeSearchBox.SelectedIndex = 0;
            if (unitSearchBox.Items.Count > 0) unitSearchBox.SelectedIndex = 0;
            if (taxSearchBox.Items.Count > 0) taxSearchBox.SelectedIndex = 0;
            filterString = "";
            showFilteredProducts();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            // Új termék felvitele közben nem lehet keresni.
            if (newControls.Visible) {
                // While a new product is being entered, switching tabs is undone by selecting the
                // data tab again.
                if (tabControl1.SelectedTab != dataPage) tabControl1.SelectedTab = dataPage;
                return;
            }
            searchControls.Visible = tabControl1.SelectedTab == searchPage;
            editControls.Visible = tabControl1.SelectedTab != searchPage;
        }

        #endregion

        #region Lista

        /// <summary>
        /// True while select runs from the SelectionChanged handler, so the event that select
        /// raises again returns at once.
        /// </summary>
        private bool selecting;

        private void productsView_SelectionChanged(object sender, EventArgs e) {
            // A select() a CurrentCell beállításával újra kiváltja ezt az eseményt (Mono).
            if (selecting || productsView.SelectedRows.Count == 0) return;
            // Mono a sorok betöltése közben még üres vagy már törölt sort is jelezhet kijelöltnek.
            DataGridViewRow row = productsView.SelectedRows[0];
            // Rows without an index or an id value are skipped.
            if (row.Index < 0 || row.Cells["id"].Value == null) return;
            selecting = true;
            // The finally block clears the flag even when select throws.
            try {
                select(row.Index);
            } finally {
                selecting = false;
            }
        }

        /// <summary>
        /// Rendezés: az árak, a készlet és az áfakulcs számként ("-" a legkisebb), a többi oszlop
        /// szövegként.
        /// </summary>
        private void productsView_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            switch (e.Column.Name) {
                case "price":
                case "stockSize":
                case "tax":
                    // Price, stock size and tax are compared as numbers through sortNumber.
                    e.SortResult = sortNumber(e.CellValue1).CompareTo(sortNumber(e.CellValue2));
                    break;
                default:
                    e.SortResult = string.Compare(Convert.ToString(e.CellValue1), Convert.ToString(e.CellValue2), StringComparison.CurrentCultureIgnoreCase);
                    break;
            }
            // Handled makes the grid use SortResult instead of its own comparison.
            e.Handled = true;
        }

        private static double sortNumber(object value) {
            double number;
            // Trailing spaces and % are removed before parsing, so "27 %" gives 27; text that does
            // not parse, such as "-", becomes double.MinValue and sorts first in ascending order.
            return double.TryParse(Convert.ToString(value).TrimEnd(" %".ToCharArray()), out number) ? number : double.MinValue;
        }

        private void productsView_Sorted(object sender, EventArgs e) {
            // A kijelölt sor a rendezés után máshová kerülhet.
            if (productsView.SelectedRows.Count > 0) {
                // current is set to the selected row's new position, and CurrentCell is moved
                // there so the grid's current row matches it.
                current = productsView.SelectedRows[0].Index;
                productsView.CurrentCell = productsView.Rows[current].Cells["code"];
            }
        }

        private void moveSelection(int index) {
            if (productsView.Rows.Count == 0) return;
            // Clamps to the existing rows: with 5 rows, 7 becomes 4 and -1 becomes 0.
            index = Math.Max(0, Math.Min(index, productsView.Rows.Count - 1));
            productsView.ClearSelection();
            // Selecting the row raises SelectionChanged, whose handler calls select for it.
            productsView.Rows[index].Selected = true;
        }

        private void topTsBtn_Click(object sender, EventArgs e) {
            moveSelection(0);
        }

        private void upTsBtn_Click(object sender, EventArgs e) {
            // Above row 0 the clamp keeps the selection on row 0.
            moveSelection(current - 1);
        }

        private void downTsBtn_Click(object sender, EventArgs e) {
            moveSelection(current + 1);
        }

        private void bottomTsBtn_Click(object sender, EventArgs e) {
            moveSelection(productsView.Rows.Count - 1);
        }

        #endregion

        #region Szerkesztő mezők

        private void typeBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Az altípus csak áru esetén értelmes.
            if (typeBox.SelectedIndex < 1) {
                subTypeBox.Visible = true;
            } else {
                subTypeBox.Visible = false;
                subTypeBox.SelectedIndex = 0;
            }
        }

        private void subTypeBox_SelectedIndexChanged(object sender, EventArgs e) {
            // The base item group is always included; subtype indexes 1 to 4 each add one more
            // group, and any other index adds none.
            List<string> groups = new List<string>() { "tetel" };
            switch (subTypeBox.SelectedIndex) {
                case 1:
                    groups.Add("tetel-termek-foldikozl");
                    break;
                case 2:
                    groups.Add("tetel-termek-vizikozl");
                    break;
                case 3:
                    groups.Add("tetel-termek-legikozl");
                    break;
                case 4:
                    groups.Add("tetel-termek-asvanyolaj");
                    break;
            }
            navEditor.Groups = groups;
        }

        private void navBtn_Click(object sender, EventArgs e) {
            navEditor.ShowDialog(this);
        }

        private void importnumBtn_Click(object sender, EventArgs e) {
            // The dialog gets the current JSON; only OK replaces both the JSON and the displayed
            // text.
            using (importnumForm f = new importnumForm(productcodes_json)) {
                if (f.ShowDialog() == DialogResult.OK) {
                    productcodes_json = f.json;
                    importnumBox.Text = f.text;
                }
            }
        }

        private void stockTypeBox_SelectionChangeCommitted(object sender, EventArgs e) {
            // Gyári számos csak szigorú készletkezelésű termék lehet.
            factoryNumCheckBox.Enabled = stockTypeBox.SelectedIndex == 2;
            if (stockTypeBox.SelectedIndex != 2) factoryNumCheckBox.Checked = false;
            // While a new product is being entered there is no stored row, so "-" is shown, as it
            // is for stock type 0; otherwise the stored stock size is shown.
            DataRow productRow = newControls.Visible ? null : currentProductRow();
            stockSizeBox.Text = (stockTypeBox.SelectedIndex == 0 || productRow == null) ? "-" : productRow["stockSize"].ToString();
        }

        private void factoryNumCheckBox_CheckedChanged(object sender, EventArgs e) {
            // A gyári számok a mentett termékhez tartoznak.
            factoryNumsBtn.Enabled = factoryNumCheckBox.Checked && !newControls.Visible;
        }

        private void factoryNumsBtn_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new factoryNumsForm(Convert.ToInt32(productRow["id"]), productRow["name"].ToString(), false, 0), this);
        }

        /// <summary>
        /// Nettó ár után: bruttó ár és áfa tartalom.
        /// </summary>
        private void showPricesFromNet(double net) {
            // Gross is net × (1 + rate/100) and tax is net × rate/100; a net of 200 at 5 % gives
            // 210.00 and 10.00.
            double percentage = selectedTaxPercentage();
            priceBox.Text = string.Format("{0:0.00} " + Constants.currency, net);
            price2Box.Text = string.Format("{0:0.00} " + Constants.currency, net * (1 + percentage / 100));
            tax2Box.Text = string.Format("{0:0.00} " + Constants.currency, net * (percentage / 100));
        }

        private void priceBox_Enter(object sender, EventArgs e) {
            // Removes the currency suffix so the number can be edited.
            priceBox.Text = priceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray());
        }

        private void priceBox_Leave(object sender, EventArgs e) {
            double price;
            // An empty box counts as 0; text that does not parse is left unchanged and nothing is
            // recomputed.
            if (priceBox.TextLength == 0) price = 0;
            else if (!double.TryParse(priceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()), out price)) return;
            showPricesFromNet(price);
        }

        private void price2Box_Enter(object sender, EventArgs e) {
            price2Box.Text = price2Box.Text.TrimEnd((" " + Constants.currency).ToCharArray());
        }

        private void price2Box_Leave(object sender, EventArgs e) {
            double price;
            if (price2Box.TextLength == 0) price = 0;
            else if (!double.TryParse(price2Box.Text.TrimEnd((" " + Constants.currency).ToCharArray()), out price)) return;
            // Bruttóból nettó: 1270 27 %-kal 1000.
            showPricesFromNet(price / (1 + selectedTaxPercentage() / 100));
        }

        private void taxBox_SelectionChangeCommitted(object sender, EventArgs e) {
            // A new tax rate recalculates the sales prices from the net price and the gross
            // purchase price from the net purchase price.
            showPricesFromNet(priceFromBox(priceBox));
            purchaseTaxPriceBox.Text = string.Format("{0:0.00} {1}", priceFromBox(purchasePriceBox) * (1 + selectedTaxPercentage() / 100), Constants.currency);
        }

        private void purchasePriceBox_Enter(object sender, EventArgs e) {
            purchasePriceBox.Text = purchasePriceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray());
        }

        private void purchasePriceBox_Leave(object sender, EventArgs e) {
            double price;
            if (purchasePriceBox.TextLength == 0) price = 0;
            else if (!double.TryParse(purchasePriceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()), out price)) return;
            purchasePriceBox.Text = string.Format("{0:0.00} {1}", price, Constants.currency);
            // The gross purchase price uses the same tax rate as the sales price.
            purchaseTaxPriceBox.Text = string.Format("{0:0.00} {1}", price * (1 + selectedTaxPercentage() / 100), Constants.currency);
        }

        private void purchaseTaxPriceBox_Enter(object sender, EventArgs e) {
            purchaseTaxPriceBox.Text = purchaseTaxPriceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray());
        }

        private void purchaseTaxPriceBox_Leave(object sender, EventArgs e) {
            double price;
            if (purchaseTaxPriceBox.TextLength == 0) price = 0;
            else if (!double.TryParse(purchaseTaxPriceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()), out price)) return;
            // Net is gross / (1 + rate/100); 635 at 27 % gives 500.00.
            purchasePriceBox.Text = string.Format("{0:0.00} {1}", price / (1 + selectedTaxPercentage() / 100), Constants.currency);
            purchaseTaxPriceBox.Text = string.Format("{0:0.00} {1}", price, Constants.currency);
        }

        /// <summary>
        /// A keresés ármezőiben a pénznem szerkesztéskor lekerül, kilépéskor visszakerül.
        /// </summary>
        private void searchPriceBoxEnter(TextBox box) {
            box.Text = box.Text.TrimEnd((" " + Constants.currency).ToCharArray());
        }

        private void searchPriceBoxLeave(TextBox box) {
            double price;
            // Text that does not parse is left as it is, and addRangeFilter then ignores that
            // bound.
            if (double.TryParse(box.Text.TrimEnd((" " + Constants.currency).ToCharArray()), out price)) {
                box.Text = string.Format("{0:0.00} {1}", price, Constants.currency);
            }
        }

        private void fromPriceSearchBox_Enter(object sender, EventArgs e) { searchPriceBoxEnter(fromPriceSearchBox); }
        private void fromPriceSearchBox_Leave(object sender, EventArgs e) { searchPriceBoxLeave(fromPriceSearchBox); }
        private void toPriceSearchBox_Enter(object sender, EventArgs e) { searchPriceBoxEnter(toPriceSearchBox); }
        private void toPriceSearchBox_Leave(object sender, EventArgs e) { searchPriceBoxLeave(toPriceSearchBox); }
        private void fromPurchasePriceSearchBox_Enter(object sender, EventArgs e) { searchPriceBoxEnter(fromPurchasePriceSearchBox); }
        private void fromPurchasePriceSearchBox_Leave(object sender, EventArgs e) { searchPriceBoxLeave(fromPurchasePriceSearchBox); }
        private void toPurchasePriceSearchBox_Enter(object sender, EventArgs e) { searchPriceBoxEnter(toPurchasePriceSearchBox); }
        private void toPurchasePriceSearchBox_Leave(object sender, EventArgs e) { searchPriceBoxLeave(toPurchasePriceSearchBox); }

        #endregion

        #region Billentyűzet

        /// <summary>
        /// Az Enter leütése ne sípoljon a szövegdobozokban (a KeyDown kezeli).
        /// </summary>
        private void EnterPress(object sender, KeyPressEventArgs e) {
            // Marked as handled so that Enter does not reach the text box, while KeyDown still
            // moves the focus.
            if (e.KeyChar == (char)Keys.Enter) e.Handled = true;
        }

        /// <summary>
        /// Enterre a következő mezőre lép.
        /// </summary>
        private static void moveOnEnter(KeyEventArgs e, Control next) {
            if (e.KeyCode == Keys.Enter) next.Focus();
        }

        private void nameBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, engNameBox); }
        private void engNameBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, codeBox); }
        private void codeBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, typeBox); }
        private void typeBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, unitBox); }
        private void unitBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, importnumBox); }
        private void importnumBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, generalLedgerNumberBox); }
        private void generalLedgerNumberBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, commentBox); }
        private void commentBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, descriptionBox); }
        private void descriptionBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, priceBox); }
        private void priceBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, price2Box); }
        private void price2Box_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, taxBox); }
        /// <summary>
        /// With stock control on, the next field is the stock type; otherwise the focus wraps back
        /// to the name box.
        /// </summary>
        private void taxBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, Settings.Module.StockControl ? (Control)stockTypeBox : nameBox); }
        private void tax2Box_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, Settings.Module.StockControl ? (Control)stockTypeBox : nameBox); }
        private void stockTypeBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, minStockSizeBox); }
        private void minStockSizeBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, purchasePriceBox); }
        private void purchasePriceBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, purchaseTaxPriceBox); }
        private void purchaseTaxPriceBox_KeyDown(object sender, KeyEventArgs e) { moveOnEnter(e, nameBox); }

        /// <summary>
        /// A keresőmezőkben Enterre indul a keresés.
        /// </summary>
        private void searchOnEnter(KeyEventArgs e) {
            // Runs the same search as the search button.
            if (e.KeyCode == Keys.Enter) searchBtn_Click(this, new EventArgs());
        }

        private void nameSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void engNameSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void codeSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void typeSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void unitSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void importnumSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void generalLedgerNumberSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void commentSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void descriptionSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void fromPriceSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void toPriceSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void taxSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void stockTypeSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void stockSizeSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void minStockSizeSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void fromPurchasePriceSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }
        private void toPurchasePriceSearchBox_KeyDown(object sender, KeyEventArgs e) { searchOnEnter(e); }

        #endregion

        #region Kiválasztás, további ablakok

        private void selectBtn_ButtonClick(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) {
                MessageBox.Show("Nincs termék kijelölve.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The product is built with the form's docType, so the caller gets it in the form its
            // document needs.
            product = Document.ProductFromDataRow(productRow, unitDataSet, taxDataSet, docType);
            selectedProductID = product.id;
            // Closes with OK, and the caller reads SelectedProduct.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void historyButton_ButtonClick(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new productHistoryForm(Convert.ToInt32(productRow["id"]), productRow["code"].ToString(), productRow["name"].ToString()), this);
        }

        private void készletnaplóToolStripMenuItem_Click(object sender, EventArgs e) {
            historyButton_ButtonClick(sender, e);
        }

        private void refreshTsBtn_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            // Reloads the list and selects the current product again by id, or nothing when none
            // was selected.
            loadProducts(productRow == null ? -1 : Convert.ToInt32(productRow["id"]));
        }

        private void exportBtn_ButtonClick(object sender, EventArgs e) {
            Util.HandleForm(new ExportProductsForm(productsDataSet, unitDataSet, taxDataSet), this);
        }

        private void importBtn_ButtonClick(object sender, EventArgs e) {
            // Az importált termékek egy üres, azonos szerkezetű táblába kerülnek, így mentéskor
            // csak ezek íródnak ki.
            DataSet importDataSet = productsDataSet.Clone();
            ImportProductsForm importForm = new ImportProductsForm(importDataSet, unitDataSet, taxDataSet);
            Util.HandleForm(importForm, this);
            // The list is reloaded only when the import form ended with OK.
            if (importForm.DialogResult == DialogResult.OK) {
                loadProducts();
            }
        }

        private void számlaKiállításaToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            // Invoices and delivery notes build the product as Outgoing, while price offers and
            // pro forma requests use Static.
            Util.HandleForm(new invoiceForm(Document.ProductFromDataRow(productRow, unitDataSet, taxDataSet, DocumentTransactionType.Outgoing, true)), this);
        }

        private void bevételiBizonylatToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new receiveForm(productRow), this);
        }

        private void szállítólevélKiállításaToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new DeliveryNoteControls.DeliveryNoteForm(Document.ProductFromDataRow(productRow, unitDataSet, taxDataSet, DocumentTransactionType.Outgoing)), this);
        }

        private void árajánlatKiállításaToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new PriceOfferControls.PriceOfferForm(Document.ProductFromDataRow(productRow, unitDataSet, taxDataSet, DocumentTransactionType.Static, true)), this);
        }

        private void díjbekérőKiállításaToolStripMenuItem_Click(object sender, EventArgs e) {
            DataRow productRow = currentProductRow();
            if (productRow == null) return;
            Util.HandleForm(new ProFormaControls.ProFormaForm(Document.ProductFromDataRow(productRow, unitDataSet, taxDataSet, DocumentTransactionType.Static, true)), this);
        }

        private void closeBtn_ButtonClick(object sender, EventArgs e) {
            Close();
        }

        private void optionsBtn_ButtonClick(object sender, EventArgs e) {
            Util.HandleForm(new optionsForm(0), this);
        }

        private void helpBtn_ButtonClick(object sender, EventArgs e) {
            // Opens the help file from the Doc folder under the program's folder, at the keyword
            // index entry termékek.
            Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", HelpNavigator.KeywordIndex, "termékek");
        }

        private void productsForm_FormClosing(object sender, FormClosingEventArgs e) {
            // A forced close or a restart skips the unsaved-product question.
            if (forceclose || Globals.ForceRestart) return;
            // Félbehagyott új termék: rákérdez, mielőtt elvész.
            if (newControls.Visible) {
                if (MessageBox.Show("Az új termék nincs elmentve. Biztosan bezárja az ablakot?", "Bezárás", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                    e.Cancel = true;
                    return;
                }
                // Leaves new-product mode before the form closes.
                endNewProduct();
            }
        }

        #endregion
    }
}
