/*
 * Lets the user add, edit, copy and delete the invoice's line items, keeping each row of the
 * "items" DataTable and its grid row in step. Rows are matched by entryid. After a row changes,
 * calculatePricesInDataSet recomputes that row's derived values and Document.calculatePrices
 * recomputes the invoice totals into the price, tax and total boxes. When either calculation
 * reports that a limit was exceeded, the row's previous values are put back and a warning is
 * shown. Every toolbar handler that changes items first asks for confirmation when stock control
 * is on and stockTransfer is false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Szamlazo.StockControls;

namespace Szamlazo.InvoiceControls
{
    public partial class invoiceForm : ExtendedForm
    {
        /// <summary>
        /// Edits one item in the shared AddItemForm dialog, writes the result back into the item's
        /// DataRow, recomputes the row and the totals, then copies the row into the selected grid
        /// row. It ends with the grid re-sorted and the quantity cell of that row in edit mode. pid
        /// is not read here: the row is found by entryid alone.
        /// </summary>
        private void modifyItem(int pid, int entryid)
        {
            // Exchange rate of the chosen currency, taken from the currencies table row whose iso
            // matches. Indexing [0] throws if no currency row matches.
            var rate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            string entryidEquation = string.Format("entryid = '{0}'", entryid);
            // The DataRow edited in place. Select returns an array, so [0] throws if no row has
            // this entryid.
            DataRow modifiedRow = itemsDataSet.Tables["items"].Select(entryidEquation)[0];

            // The dialog is created once and reused across calls. setProduct then loads it with
            // the current currency, the rate and the product built from this row.
            if (addForm == null) addForm = new AddItemForm(partnerDiscount, currencyBox.SelectedValue.ToString(), rate, DocumentTransactionType.Outgoing, true);
            addForm.setProduct(currencyBox.SelectedValue.ToString(), rate, ProductFromDataRow(modifiedRow));

            // An exception thrown while the dialog is shown is swallowed, and the method returns
            // without touching the row.
            DialogResult dr;
            try
            {
                dr = addForm.ShowDialog(this);
            }
            catch (Exception)
            {
                return;
            }
            if (dr == DialogResult.OK)
            {
                // Snapshot of every column of the row before it is overwritten. It is only used to
                // put the row back if the invoice total turns out to be too large.
                DataRow tmpRow = itemsDataSet.Tables["items"].NewRow();
                for (int i = 0; i < tmpRow.Table.Columns.Count; i++)
                {
                    tmpRow[i] = modifiedRow[i];
                }

                modifiedRow["productid"] = addForm.SelectedProduct.id;
                modifiedRow["productcode"] = addForm.SelectedProduct.code;
                modifiedRow["producttype"] = addForm.SelectedProduct.type;
                modifiedRow["productsubtype"] = addForm.SelectedProduct.subtype;
                modifiedRow["productname"] = addForm.SelectedProduct.name;
                modifiedRow["productengname"] = addForm.SelectedProduct.engname;
                modifiedRow["productunit"] = addForm.SelectedProduct.unit;
                modifiedRow["producttax"] = addForm.SelectedProduct.tax;
                modifiedRow["producttaxname"] = addForm.SelectedProduct.taxname;
                modifiedRow["productimportnum"] = addForm.SelectedProduct.importnum;
                modifiedRow["productcodes_json"] = addForm.SelectedProduct.productcodes_json;
                modifiedRow["productprice"] = addForm.SelectedProduct.price;
                modifiedRow["productquantity"] = addForm.SelectedProduct.quantity;
                modifiedRow["productdiscount"] = addForm.SelectedProduct.discount;

                // Stock type and factory numbers are kept only when stock control is on. Otherwise
                // they are reset to 0 and an empty JSON array. productfactorynum always holds a
                // JSON array string: "[]" when there are no factory numbers.
                if (Settings.Module.StockControl)
                {
                    modifiedRow["productstocktype"] = addForm.SelectedProduct.stockType;
                    modifiedRow["productfactorynums"] = addForm.SelectedProduct.factorynums;
                    if (addForm.SelectedProduct.factorynums == 0) modifiedRow["productfactorynum"] = "[]";
                    else
                    {
                        modifiedRow["productfactorynum"] = JsonConvert.SerializeObject(addForm.SelectedProduct.factorynumArray);
                    }
                }
                else
                {
                    modifiedRow["productstocktype"] = 0;
                    modifiedRow["productfactorynums"] = 0;
                    modifiedRow["productfactorynum"] = "[]";
                }
                // An empty comment is stored as DBNull rather than as an empty string.
                if (addForm.SelectedProduct.comment.Length > 0) modifiedRow["productcomment"] = addForm.SelectedProduct.comment;
                else modifiedRow["productcomment"] = DBNull.Value;
                modifiedRow["productgroup"] = addForm.SelectedProduct.group;
                modifiedRow["product_kozv_szolg"] = addForm.SelectedProduct.kozv_szolg;
                modifiedRow["product_eloleg_tipus"] = addForm.SelectedProduct.eloleg;
                modifiedRow["product_nav_json"] = addForm.SelectedProduct.nav_json;
                modifiedRow["nav_print"] = SharedControls.NavPrintFormater.Process(addForm.SelectedProduct.nav_json);

                // Tax is a struct: with no tax of this name, Find returns an empty one, whose null
                // Type is stored as DBNull.
                // The names in taxes must match what the dialog gives as taxname.
                Tax tmp = taxes.Find(x => x.Name == modifiedRow["producttaxname"].ToString());
                // Keeps the VAT rate type in step with the tax name the dialog returned.
                modifiedRow["producttaxvatratetype"] = tmp.Type;

                modifiedRow["linenumber"] = 0;

                // Recomputes the row's derived columns (tax price, value, tax value, subtotal)
                // from its price, quantity, discount and tax. The false flag is the same one that
                // CellEndEdit passes as true only when the tax-inclusive price column is edited.
                calculatePricesInDataSet(modifiedRow, false);

                // Recomputes the invoice totals over all rows. The flags are whether the currency
                // is HUF and whether any payment method other than the first is selected. If it
                // returns false, every column is copied back from the snapshot and a warning is
                // shown. The grid is still refreshed below, so it shows the restored values.
                if (!Document.calculatePrices(itemsDataSet.Tables["items"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    for (int i = 0; i < tmpRow.Table.Columns.Count; i++)
                    {
                        modifiedRow[i] = tmpRow[i];
                    }
                    MessageBox.Show("A számla végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }


                // The grid row is filled from the DataRow rather than from the dialog, so it
                // matches the row whether or not the rollback above happened.
                itemsView.SelectedRows[0].Cells["pid"].Value = modifiedRow["productid"];
                itemsView.SelectedRows[0].Cells["entryid"].Value = modifiedRow["entryid"];
                itemsView.SelectedRows[0].Cells["importnum"].Value = modifiedRow["productimportnum"];
                itemsView.SelectedRows[0].Cells["code"].Value = modifiedRow["productcode"];
                itemsView.SelectedRows[0].Cells["name"].Value = modifiedRow["productname"];
                itemsView.SelectedRows[0].Cells["engname"].Value = modifiedRow["productengname"];
                itemsView.SelectedRows[0].Cells["group"].Value = modifiedRow["productgroup"];
                itemsView.SelectedRows[0].Cells["quantity"].Value = Convert.ToDouble(modifiedRow["productquantity"]);
                // A DataGridViewComboBoxCell can only show a value that is in its Items list, so a
                // unit not yet listed is added first.
                if (!((DataGridViewComboBoxCell)itemsView.SelectedRows[0].Cells["unit"]).Items.Contains(modifiedRow["productunit"])) ((DataGridViewComboBoxCell)itemsView.SelectedRows[0].Cells["unit"]).Items.Add(modifiedRow["productunit"]);
                ((DataGridViewComboBoxCell)itemsView.SelectedRows[0].Cells["unit"]).Value = modifiedRow["productunit"];
                itemsView.SelectedRows[0].Cells["price"].Value = Convert.ToDouble(modifiedRow["productprice"]);
                itemsView.SelectedRows[0].Cells["taxprice"].Value = modifiedRow["producttaxprice"];
                itemsView.SelectedRows[0].Cells["discount"].Value = Convert.ToDouble(modifiedRow["productdiscount"]);
                itemsView.SelectedRows[0].Cells["value"].Value = Convert.ToDouble(modifiedRow["productvalue"]);
                ((DataGridViewCheckBoxCell)itemsView.SelectedRows[0].Cells["product_eloleg_tipus"]).Value = Convert.ToInt32(modifiedRow["product_eloleg_tipus"]);
                ((DataGridViewCheckBoxCell)itemsView.SelectedRows[0].Cells["product_kozv_szolg"]).Value = Convert.ToInt32(modifiedRow["product_kozv_szolg"]);
                // For foreign invoices the tax percentage cell is left unchanged.
                if (!isForeign) itemsView.SelectedRows[0].Cells["taxpercentage"].Value = modifiedRow["producttaxname"];
                itemsView.SelectedRows[0].Cells["taxvalue"].Value = Convert.ToDouble(modifiedRow["producttaxvalue"]);
                itemsView.SelectedRows[0].Cells["subtotal"].Value = Convert.ToDouble(modifiedRow["productsubtotal"]);
                // Without factory numbers, quantity is editable unless the unit is "-". With
                // factory numbers, the cell shows the comma-joined serials from the JSON array and
                // quantity is locked, because the quantity follows the number of serials.
                if (Convert.ToInt32(modifiedRow["productfactorynums"]) == 0)
                {
                    itemsView.SelectedRows[0].Cells["factorynum"].Value = "-";
                    itemsView.SelectedRows[0].Cells["quantity"].ReadOnly = modifiedRow["productunit"].ToString() == "-";
                }
                else
                {
                    itemsView.SelectedRows[0].Cells["factorynum"].Value = string.Join(", ", JsonConvert.DeserializeObject<string[]>(modifiedRow["productfactorynum"].ToString()));
                    itemsView.SelectedRows[0].Cells["quantity"].ReadOnly = true;
                }
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999 / (Convert.ToDouble(modifiedRow["productsubtotal"]) / Convert.ToDouble(modifiedRow["productquantity"]))));
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum;
                ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Maximum = Math.Abs(999999999 * (1 + (Convert.ToDouble(modifiedRow["producttax"]) / 100)));
                ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Minimum = -1 * ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Maximum;
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Formatter = UnitFormatters.Get(modifiedRow["productunit"].ToString());

                setDirty();

                // The DataGridViewRow reference is kept before sorting, because Sort can move it
                // to another index. The reference still finds the same row afterwards.
                DataGridViewRow currentRow = itemsView.SelectedRows[0];
                itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));
                itemsView.Focus();
                itemsView.CurrentCell = currentRow.Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Removes the selected item from both the DataTable and the grid, then recomputes totals.
        /// It does nothing while a cell is being edited, so a pending edit is not committed against
        /// a row that is being removed. The result of calculatePrices is ignored here, since
        /// removing a line cannot be undone by this path.
        /// </summary>
        private void deleteItem()
        {
            if (itemsView.IsCurrentCellInEditMode) return;
            if (itemsView.SelectedRows.Count > 0)
            {
                // The row is looked up by entryid and marked deleted with Delete. The grid row is
                // removed separately because the two are not bound.
                itemsDataSet.Tables["items"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value)[0].Delete();
                itemsView.Rows.Remove(itemsView.SelectedRows[0]);
                setDirty();
                Document.calculatePrices(itemsDataSet.Tables["items"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            }
        }

        /// <summary>
        /// Duplicates the selected item as a new row. Only the product columns are copied: entryid
        /// is not set, and linenumber is reset to 0. If the new line makes the invoice total too
        /// large, both the DataRow and the grid row are removed again.
        /// </summary>
        private void copyItem()
        {
            if (itemsView.SelectedRows.Count > 0)
            {
                var rows = itemsDataSet.Tables["items"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString());
                DataRow copiedRow = rows[0];
                DataRow newRow = itemsDataSet.Tables["items"].NewRow();
                newRow["productid"] = copiedRow["productid"];
                newRow["productcode"] = copiedRow["productcode"];
                newRow["producttype"] = copiedRow["producttype"];
                newRow["productsubtype"] = copiedRow["productsubtype"];
                newRow["productname"] = copiedRow["productname"];
                newRow["productengname"] = copiedRow["productengname"];
                newRow["productunit"] = copiedRow["productunit"];
                newRow["productprice"] = copiedRow["productprice"];
                newRow["producttax"] = copiedRow["producttax"];
                newRow["producttaxname"] = copiedRow["producttaxname"];
                newRow["productquantity"] = copiedRow["productquantity"];
                newRow["productdiscount"] = copiedRow["productdiscount"];
                newRow["productimportnum"] = copiedRow["productimportnum"];
                newRow["productcodes_json"] = copiedRow["productcodes_json"];
                newRow["productStockType"] = copiedRow["productStockType"];
                newRow["productfactorynums"] = copiedRow["productfactorynums"];
                // A product tracked by factory numbers cannot reuse the source line's serials. The
                // user must pick serials in factoryNumsForm, and the new quantity becomes their
                // count: picking 3 serials gives quantity 3. Cancelling disposes the form and
                // returns before anything has been added.
                if (Settings.Module.StockControl && Convert.ToInt32(copiedRow["productfactorynums"]) != 0)
                {
                    factoryNumsForm fnf = new factoryNumsForm(Convert.ToInt32(copiedRow["productid"]), copiedRow["productname"].ToString(), true, 0);
                    if (fnf.ShowDialog(this) == DialogResult.OK)
                    {
                        newRow["productfactorynum"] = JsonConvert.SerializeObject(fnf.selectedFactorynum);
                        newRow["productquantity"] = fnf.selectedFactorynum.Length;
                        fnf.Dispose();
                    }
                    else
                    {
                        fnf.Dispose();
                        return;
                    }
                }
                else newRow["productfactorynum"] = "[]";
                newRow["productcomment"] = copiedRow["productcomment"];
                newRow["productgroup"] = copiedRow["productgroup"];
                newRow["product_kozv_szolg"] = copiedRow["product_kozv_szolg"];
                newRow["product_eloleg_tipus"] = copiedRow["product_eloleg_tipus"];
                newRow["product_nav_json"] = copiedRow["product_nav_json"];
                newRow["nav_print"] = copiedRow["nav_print"];
                newRow["producttaxvatratetype"] = copiedRow["producttaxvatratetype"];
                newRow["linenumber"] = 0;
                // The DataRow must be in the table before addNewItem builds its grid row and
                // before calculatePrices sums the table.
                itemsDataSet.Tables["items"].Rows.Add(newRow);
                var newDataGridViewRow = addNewItem(newRow);

                // On overflow, the row is removed and the method returns before setDirty, so a
                // rejected copy does not mark the invoice as changed.
                if (!Document.calculatePrices(itemsDataSet.Tables["items"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    MessageBox.Show("A legutóbb hozzáadott termékkel a számla végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    itemsDataSet.Tables["items"].Rows.Remove(newRow);
                    itemsView.Rows.Remove(newDataGridViewRow);
                    return;
                }

                setDirty();
                itemsView.Focus();
                itemsView.CurrentCell = newDataGridViewRow.Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Opens the add dialog reset to the current partner discount, currency and rate, and adds
        /// the chosen product through addItem. Cancelling changes nothing.
        /// </summary>
        private void addNewBtn_Click(object sender, EventArgs e)
        {
            // With stock control on and stockTransfer false, the user is asked with a Yes/No
            // warning whether to go on, since editing items will not move stock. "No" aborts. The
            // same check guards the add, modify, delete and copy buttons.
            if (Settings.Module.StockControl && !stockTransfer)
            {
                if (MessageBox.Show("A számla egy szállítólevél alapján lett kiállítva, így a készletmozgás már megtörtént. A tételek módosítása nem ajánlott, mert az már nem fog készletmozgással járni. Biztos folytatja?", "Figyelem", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            }
            var rate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue + "'")[0]["value"]);

            // Reuses the one AddItemForm instance shared with modifyItem. resetForm clears what a
            // previous edit loaded into it.
            if (addForm == null) addForm = new AddItemForm(partnerDiscount, currencyBox.SelectedValue.ToString(), rate, DocumentTransactionType.Outgoing, true);
            addForm.resetForm(partnerDiscount, currencyBox.SelectedValue.ToString(), rate);

            if (addForm.ShowDialog(this) == DialogResult.OK) addItem(addForm.SelectedProduct);
        }

        /// <summary>
        /// The add button's main part adds the currently selected product through
        /// addSelectedProduct, rather than opening the dialog as addNewBtn does.
        /// </summary>
        private void addBtn_ButtonClick(object sender, EventArgs e)
        {
            if (Settings.Module.StockControl && !stockTransfer)
            {
                if (MessageBox.Show("A számla egy szállítólevél alapján lett kiállítva, így a készletmozgás már megtörtént. A tételek módosítása nem ajánlott, mert az már nem fog készletmozgással járni. Biztos folytatja?", "Figyelem", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            }
            addSelectedProduct();
        }

        private void modifyBtn_Click(object sender, EventArgs e)
        {
            if (Settings.Module.StockControl && !stockTransfer)
            {
                if (MessageBox.Show("A számla egy szállítólevél alapján lett kiállítva, így a készletmozgás már megtörtént. A tételek módosítása nem ajánlott, mert az már nem fog készletmozgással járni. Biztos folytatja?", "Figyelem", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            }
            // pid and entryid are read from the selected grid row's cells and parsed as integers.
            // Parsing throws if a cell is empty or not numeric.
            if (itemsView.SelectedRows.Count > 0) modifyItem(int.Parse(itemsView.SelectedRows[0].Cells["pid"].Value.ToString()), int.Parse(itemsView.SelectedRows[0].Cells["entryid"].Value.ToString()));
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            if (Settings.Module.StockControl && !stockTransfer)
            {
                if (MessageBox.Show("A számla egy szállítólevél alapján lett kiállítva, így a készletmozgás már megtörtént. A tételek módosítása nem ajánlott, mert az már nem fog készletmozgással járni. Biztos folytatja?", "Figyelem", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            }
            deleteItem();

        }

        private void copyBtn_Click(object sender, EventArgs e)
        {
            if (Settings.Module.StockControl && !stockTransfer)
            {
                if (MessageBox.Show("A számla egy szállítólevél alapján lett kiállítva, így a készletmozgás már megtörtént. A tételek módosítása nem ajánlott, mert az már nem fog készletmozgással járni. Biztos folytatja?", "Figyelem", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            }
            copyItem();
        }

        /// <summary>
        /// Writes an edited grid cell back into its DataRow, identified by the row's entryid.
        /// Columns after index 6 other than 15 go through price recalculation with rollback. The
        /// text columns and the advance-payment flag are only stored. Any other column index leaves
        /// column empty.
        /// </summary>
        private void itemsView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string column = "";
            DataGridViewRow currentRow = itemsView.Rows[e.RowIndex];
            DataRow editedRow = itemsDataSet.Tables["items"].Select("entryid = '" + itemsView.Rows[e.RowIndex].Cells["entryid"].Value + "'")[0];
            // taxvatnte marks an edit of the tax-inclusive price and is passed to
            // calculatePricesInDataSet. The other flags select special handling for tax, unit and
            // quantity edits below.
            bool taxvatnte = false;
            bool istaxpercentage = false;
            bool isunit = false;
            bool isquantity = false;
            switch (e.ColumnIndex)
            {
                case 2:
                    column = "productcode";
                    break;
                case 3:
                    column = "productname";
                    break;
                case 4:
                    column = "productengname";
                    break;
                case 5:
                    column = "productimportnum";
                    break;
                case 6:
                    column = "productgroup";
                    break;
                case 7:
                    column = "productquantity";
                    isquantity = true;
                    break;
                case 8:
                    column = "productunit";
                    isunit = true;
                    break;
                case 9:
                    column = "productfactorynum";
                    break;
                case 10:
                    column = "productprice";
                    break;
                case 11:
                    column = "producttaxprice";
                    taxvatnte = true;
                    break;
                case 12:
                    column = "productdiscount";
                    break;
                case 14:
                    column = "producttax";
                    istaxpercentage = true;
                    break;
                case 15:
                    column = "product_eloleg_tipus";
                    break;
                case 16:
                    column = "product_kozv_szolg";
                    break;
            }

            if (e.ColumnIndex > 6 && e.ColumnIndex != 15)
            {
                // A unit edit stores the unit and returns early, skipping the overflow checks. For
                // unit "-", or when productfactorynum is a non-empty string (and "[]" counts as
                // non-empty), quantity is forced to 1 and locked. The row and the totals are then
                // recomputed and the derived cells refreshed.
                if (isunit)
                {
                    editedRow[column] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    if (itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "-" || editedRow["productfactorynum"].ToString() != "")
                    {
                        editedRow["productquantity"] = 1.0;
                        itemsView.Rows[e.RowIndex].Cells["quantity"].Value = 1.0;
                        itemsView.Rows[e.RowIndex].Cells["quantity"].ReadOnly = true;
                        calculatePricesInDataSet(editedRow, taxvatnte);
                        Document.calculatePrices(itemsDataSet.Tables["items"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
                        itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(editedRow["productprice"]);
                        itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(editedRow["producttaxprice"]);
                        itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(editedRow["productvalue"]);
                        itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(editedRow["producttaxvalue"]);
                        itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(editedRow["productsubtotal"]);
                    }
                    else
                    {
                        itemsView.Rows[e.RowIndex].Cells["quantity"].ReadOnly = false;
                    }
                    ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Formatter = UnitFormatters.Get(editedRow["productunit"].ToString());
                    return;
                }
                // Values captured before the edit is applied, so that both rollback paths below
                // can restore the column, the tax name, the quantity and its maximum.
                var oldValue = Convert.ToDouble(editedRow[column]);
                var oldMaxQuantity = ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;
                var oldQuantity = Convert.ToDouble(editedRow["productquantity"]);
                var oldTaxName = editedRow["producttaxname"].ToString();
                // The tax cell's Value is a tax name. It is turned into that tax's Percentage for
                // producttax. The displayed FormattedValue becomes producttaxname, and the VAT
                // rate type follows it.
                if (istaxpercentage)
                {
                    editedRow[column] = taxes.Find(t => t.Name == itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()).Percentage;
                    editedRow["producttaxname"] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();

                    Tax tmp = taxes.Find(x => x.Name == editedRow["producttaxname"].ToString());
                    editedRow["producttaxvatratetype"] = tmp.Type;
                }
                else
                {
                    editedRow[column] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
                setDirty();

                // calculatePricesInDataSet returns false when the edited line itself exceeds the
                // limit. The column and the grid cell are then put back, the tax name as well for
                // a tax edit, and the row is recomputed from the old values.
                if (!calculatePricesInDataSet(editedRow, taxvatnte))
                {
                    editedRow[column] = oldValue;
                    if (istaxpercentage)
                    {
                        itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldTaxName;
                        editedRow["producttaxname"] = oldTaxName;
                    }
                    else
                    {
                        itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                    }
                    calculatePricesInDataSet(editedRow, taxvatnte);
                    MessageBox.Show("A szerkesztett tétel értéke meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // After an edit other than quantity, the quantity bounds are recomputed from the
                // new per-unit subtotal, as in modifyItem. If the grid's quantity no longer equals
                // the row's, for example because the cell clamped it to the new bound, the row
                // takes the grid's value and is recomputed.
                if (!isquantity)
                {
                    ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999 / (Convert.ToDouble(editedRow["productsubtotal"]) / Convert.ToDouble(editedRow["productquantity"]))));
                    ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;
                    if (Convert.ToDouble(itemsView.Rows[e.RowIndex].Cells["quantity"].Value) != Convert.ToDouble(editedRow["productquantity"]))
                    {
                        editedRow["productquantity"] = Convert.ToDouble(itemsView.Rows[e.RowIndex].Cells["quantity"].Value);
                        calculatePricesInDataSet(editedRow, taxvatnte);
                    }
                }

                // Second check, on the whole invoice. On failure the edited column is restored.
                // For an edit other than quantity, the quantity and its old maximum are restored
                // too. The row and the totals are then recomputed from the restored values before
                // the warning.
                if (!Document.calculatePrices(itemsDataSet.Tables["items"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    editedRow[column] = oldValue;
                    if (istaxpercentage)
                    {
                        editedRow["producttaxname"] = oldTaxName;
                        itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldTaxName;
                    }
                    else
                    {
                        itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                    }
                    if (!isquantity)
                    {
                        ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = oldMaxQuantity;
                        editedRow["productquantity"] = oldQuantity;
                        itemsView.Rows[e.RowIndex].Cells["quantity"].Value = oldQuantity;
                    }
                    calculatePricesInDataSet(editedRow, taxvatnte);
                    Document.calculatePrices(itemsDataSet.Tables["items"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
                    MessageBox.Show("A számla végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }

                // Derived cells are always refreshed from the row, so they show either the new
                // values or the rolled-back ones.
                itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(editedRow["productprice"]);
                itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(editedRow["producttaxprice"]);
                itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(editedRow["productvalue"]);
                itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(editedRow["producttaxvalue"]);
                itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(editedRow["productsubtotal"]);

            }
            else
            {
                // Checkbox columns are stored as 0 or 1. A cleared text cell stores an empty
                // string, except the product name, which instead gets its previous value back from
                // the row, so a name cannot be blanked.
                if (column == "product_kozv_szolg")
                {
                    editedRow[column] = Convert.ToInt32(itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                }
                else if (column == "product_eloleg_tipus")
                {
                    editedRow[column] = Convert.ToInt32(itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                }
                else if (itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    editedRow[column] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
                else if (column == "productname")
                {
                    itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = editedRow[column];
                }
                else
                {
                    editedRow[column] = "";
                }
            }
        }

        private void itemsView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            sortDGV();
        }

        /// <summary>
        /// Sorting happens only when sortItems is set. BeginInvoke queues the sort to run after the
        /// current grid event finishes, rather than re-entering the grid from within its own event
        /// handler.
        /// </summary>
        private void sortDGV()
        {
            if (sortItems)
            {
                this.BeginInvoke(new MethodInvoker(executeSortDGV));
            }
        }

        private void executeSortDGV()
        {
            itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));
        }



        /// <summary>
        /// Double-clicking a cell starts editing it unless the invoice is locked. A RowIndex of -1
        /// is the header row and is ignored.
        /// </summary>
        private void itemsView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!locked && e.RowIndex > -1)
            {
                itemsView.CurrentCell=itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                itemsView.BeginEdit(true);
            }
        }

        private void itemsView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the empty area below the rows adds the selected product, unless the
            // invoice is locked.
            if (!locked && itemsView.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) addSelectedProduct();
        }

        private void itemsView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a selected row opens the edit dialog. SuppressKeyPress stops the grid's
            // default Enter handling, which would move to the next row.
            if (itemsView.SelectedRows.Count > 0 && e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                modifyItem(int.Parse(itemsView.SelectedRows[0].Cells["pid"].Value.ToString()), int.Parse(itemsView.SelectedRows[0].Cells["entryid"].Value.ToString()));
            }
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            save();
        }

        private void lockBtn_Click(object sender, EventArgs e)
        {
            lockInvoice();
        }
    }
}
