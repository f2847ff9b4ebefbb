/*
 * Handles the item grid and the saving and locking of a delivery note. After a cell edit, the
 * edited value is written into the matching row of the "deliveryitems" table. That row's prices
 * and the document totals are then recomputed, and the edit is rolled back if either calculation
 * reports failure. Saving checks the partner fields and fills the single header row of
 * deliveryDataSet from the form and Settings. It then writes the header and the items. When the
 * note is being locked with stock control on, stock-tracked quantities, factory numbers and stock
 * sizes are checked first, and stock and factory numbers are updated only after the items are
 * stored. lockDeliveryNote sets locked before calling saveDeliveryNote, which reads that flag, and
 * clears it again when saving fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using System.Windows.Forms;

using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace Szamlazo.DeliveryNoteControls
{
    public partial class DeliveryNoteForm : ExtendedForm 
    {
        /// <summary>
        /// Maps the edited column index to a column of the deliveryitems table and copies the
        /// cell's new value into that column. For numeric columns it also recomputes row prices and
        /// document totals, undoing the edit when either calculation returns false.
        /// </summary>
        private void itemsView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string colname = "";
            // The grid row is tied to its data row through the entryid cell, and the first match
            // is used. A grid row whose entryid has no row in the table makes the [0] index throw.
            DataRow datarow = itemsDataSet.Tables["deliveryitems"].Select("entryid = '" + itemsView.Rows[e.RowIndex].Cells["entryid"].Value + "'")[0];
            // recalculatePrice is set only for column 11 and is passed on to
            // calculatePricesInDataSet. recalculateValue marks the tax column, whose cell holds a
            // tax name rather than a number. updateUnitMaximum marks the unit column.
            // quantityReadOnly marks the quantity column and skips the quantity-limit update
            // further down.
            bool recalculatePrice = false, recalculateValue = false, updateUnitMaximum = false, quantityReadOnly = false;

            // Columns 2 to 6 map to text fields and columns 7 and above to numeric ones, which
            // matches the ColumnIndex > 6 test below.
            switch (e.ColumnIndex)
            {
                case 2: 
                    colname = "productcode";
                    break;
                case 3: 
                    colname = "productname"; 
                    break;
                case 4: 
                    colname = "productengname"; 
                    break;
                case 5: 
                    colname = "productimportnum"; 
                    break;
                case 6: 
                    colname = "productgroup";
                    break;
                case 7:
                    colname = "productquantity";
                    quantityReadOnly = true;
                    break;
                case 8: 
                    colname = "productunit";
                    updateUnitMaximum = true;
                    break;
                case 9:
                    colname = "productfactorynum";
                    break;
                case 10: 
                    colname = "productprice"; 
                    break;
                case 11: 
                    colname = "producttaxprice"; 
                    recalculatePrice = true; 
                    break;
                case 12: 
                    colname = "productdiscount"; 
                    break;
                case 14: 
                    colname = "producttax"; 
                    recalculateValue = true; 
                    break;
            }
            if (e.ColumnIndex > 6) //ha egy numerikus adatot akarunk változtatni
            {
                if (updateUnitMaximum==true)
                {
                    // The unit is stored first, so the recalculation below already sees the new
                    // unit.
                    datarow[colname] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    // Quantity is forced to 1 and made read-only when the unit is "-" or the row
                    // carries factory numbers, meaning productfactorynum is neither empty nor the
                    // empty JSON array "[]". The row and the totals are then recomputed and the
                    // five derived cells refreshed.
                    if (itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()=="-" || (datarow["productfactorynum"].ToString() != "" && datarow["productfactorynum"].ToString() != "[]"))
                    {
                        datarow["productquantity"] = 1.0;
                        itemsView.Rows[e.RowIndex].Cells["quantity"].Value = 1.0;
                        itemsView.Rows[e.RowIndex].Cells["quantity"].ReadOnly = true;
                        calculatePricesInDataSet(datarow, recalculatePrice);
                        Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], currencyBox.SelectedValue.ToString() == "HUF" ? true : false, false, ref priceBox, ref taxBox, ref totalPriceBox);
                        itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(datarow["productprice"]);
                        itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(datarow["producttaxprice"]);
                        itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(datarow["productvalue"]);
                        itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(datarow["producttaxvalue"]);
                        itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(datarow["productsubtotal"]);
                    }
                    else
                    {
                        // Any other unit makes quantity editable again, even if an earlier unit
                        // choice had locked it.
                        itemsView.Rows[e.RowIndex].Cells["quantity"].ReadOnly = false;
                    }
                    ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Formatter = UnitFormatters.Get(datarow["productunit"].ToString());
                }
                else
                {
                    // The old value, the old quantity limit, the old quantity and the old tax name
                    // are captured before anything is overwritten, so both rollback paths below
                    // can restore them.
                    double dataValue = Convert.ToDouble(datarow[colname]);
                    double quantityMaxValue = ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;
                    double quantityValue = Convert.ToDouble(datarow["productquantity"]);
                    string dataValueName = datarow["producttaxname"].ToString();

                    if (recalculateValue==true)
                    {
                        // The tax cell's value is a tax name. Its percentage is looked up in taxes
                        // by Name and stored in producttax, while the displayed text goes to
                        // producttaxname. A name with no match makes Find return null, and the
                        // Percentage access then throws.
                        datarow[colname] = taxes.Find(t => t.Name == itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()).Percentage;
                        datarow["producttaxname"] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();
                    }
                    else 
                    {
                        // Other numeric columns receive the cell value as a string, which the
                        // DataRow column converts on assignment.
                        datarow[colname] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(); 
                    }
                    // The form is marked dirty before validation, so it stays dirty even if the
                    // edit is rolled back below.
                    setDirty();
                    // A false result from calculatePricesInDataSet means the row's computed values
                    // are not accepted. The old input value (or old tax name) is put back in both
                    // the row and the cell, the row is recomputed, and the user is warned.
                    if (!calculatePricesInDataSet(datarow, recalculatePrice))
                    {
                        datarow[colname] = dataValue;
                        if(recalculateValue==true)
                        {
                            itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dataValueName;
                            datarow["producttaxname"] = dataValueName;
                        }
                        else 
                        {
                            itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dataValue;
                        }
                        // Recomputing after the restore brings the derived price columns back in
                        // line with the restored input.
                        calculatePricesInDataSet(datarow, recalculatePrice);
                        MessageBox.Show("A szerkesztett tétel értéke meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                
                    // The quantity limit is 9.99999999999E11 divided by the per-unit subtotal,
                    // floored and made positive. For example, a subtotal of 5000 at quantity 2
                    // gives 2500 per unit, 999999999999 / 2500 = 399999999.9996, so the limit is
                    // 399999999. Minimum mirrors it, so negative quantities down to -399999999 are
                    // allowed.
                    if (!quantityReadOnly)
                    {
                        ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = Math.Abs(Math.Floor(9.99999999999E11 / (Convert.ToDouble(datarow["productsubtotal"]) / Convert.ToDouble(datarow["productquantity"]))));
                        ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;

                        // If the grid's quantity no longer equals the stored quantity after the
                        // limits are set, the grid value is taken into the row and the row is
                        // recomputed.
                        if (Convert.ToDouble(itemsView.Rows[e.RowIndex].Cells["quantity"].Value) != Convert.ToDouble(datarow["productquantity"]))
                        {
                            datarow["productquantity"] = Convert.ToDouble(itemsView.Rows[e.RowIndex].Cells["quantity"].Value);
                            calculatePricesInDataSet(datarow, recalculatePrice);
                        }

                    }
                    // Document.calculatePrices sums the whole table into priceBox, taxBox and
                    // totalPriceBox, and its boolean argument is true only for HUF. On false, the
                    // edit, the quantity limit and the quantity are restored, the row and totals
                    // are recomputed, and a warning is shown.
                    if (!Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], currencyBox.SelectedValue.ToString() == "HUF" ? true : false, false, ref priceBox, ref taxBox, ref totalPriceBox))
                    {
                        datarow[colname] = dataValue;
                        if (recalculateValue == true)
                        {
                            datarow["producttaxname"] = dataValueName;
                            itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dataValueName;
                        }
                        else 
                        {
                            itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dataValue;
                        }
                        if(!quantityReadOnly)
                        {
                            ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = quantityMaxValue;
                            datarow["productquantity"] = quantityValue;
                            itemsView.Rows[e.RowIndex].Cells["quantity"].Value = quantityValue;
                        }
                        calculatePricesInDataSet(datarow, recalculatePrice);
                        Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], currencyBox.SelectedValue.ToString() == "HUF" ? true : false, false, ref priceBox, ref taxBox, ref totalPriceBox);
                        MessageBox.Show("A számla végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Reached on success and on both rollback paths, so the grid always shows the
                    // row's current derived values.
                    itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(datarow["productprice"]);
                    itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(datarow["producttaxprice"]);
                    itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(datarow["productvalue"]);
                    itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(datarow["producttaxvalue"]);
                    itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(datarow["productsubtotal"]);
                }
                
            }
            else if (itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) //ha karaktersorozatot akarunk változtatni
            {
                // Text columns take the cell value as a plain string.
                datarow[colname] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
            else
            {            
                // A cleared cell leaves Value null. Product name may not be empty, so the stored
                // name is written back into the cell. Any other text column is stored as an empty
                // string.
                if (colname == "productname")
                    itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = datarow[colname];
                else
                    datarow[colname] = "";
            }
        }

        /// <summary>
        /// Every cell value change, including programmatic ones made by CellEndEdit, requests a
        /// re-sort.
        /// </summary>
        private void itemsView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            sortDGV();
        }

        private void sortDGV()
        {
            // BeginInvoke queues the sort on the UI message loop, so it runs after the current
            // event handler returns rather than inside it. Nothing happens unless sortItems is
            // true.
            if (sortItems == true)
                this.BeginInvoke(new MethodInvoker(executeSortDGV));
        }

        private void executeSortDGV()
        {
            // Rows are ordered by itemsRowComparer in ascending order.
            itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));
        }

        private void itemsView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a cell starts editing it unless the note is locked. Header clicks
            // arrive with RowIndex -1 and are ignored.
            if (!locked && e.RowIndex > -1)
            {
                itemsView.CurrentCell = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                itemsView.BeginEdit(true);
            }
        }

        private void itemsView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on empty grid space, where the hit test finds no cell or header, adds
            // the selected product. Locked notes ignore it.
            if (!locked && itemsView.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                addSelectedProduct();
        }

        private void itemsView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a selected row opens that item in modifyItem using its pid and entryid.
            if (itemsView.SelectedRows.Count > 0 && e.KeyCode == Keys.Return)
            {
                // Suppressing the key stops the grid's own Enter handling, which would otherwise
                // move the selection to the next row.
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
            lockDeliveryNote();
        }

        /// <summary>
        /// Used by the save button. It runs the same partner checks as lockDeliveryNote before
        /// delegating to saveDeliveryNote, and returns false without saving if any check fails.
        /// </summary>
        private bool save()
        {
            if (!validatePartner())
            {
                MessageBox.Show("A partner adatai közül egy vagy több hibás.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (nameBox.TextLength == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0 || countryBox.Text == "")
            {
                MessageBox.Show("A partner adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return saveDeliveryNote();
        }

        private bool saveDeliveryNote()
        {
            // productQuantities sums quantities per productid for stock-tracked rows and is reused
            // after the write to decrease stock. factorynumDB receives the stored factory numbers
            // for those products. Numbers used on this note are deleted from it and written back
            // after the items.
            Dictionary<int, double> productQuantities = new Dictionary<int, double>();
            DataSet factorynumDB = new DataSet();

            // Stock and factory-number checks run only when the note is being locked and the stock
            // control module is on. Drafts skip straight to writing.
            if (locked && Settings.Module.StockControl)
            {
                for (int x = 0; x < itemsDataSet.Tables["deliveryitems"].Rows.Count; x++)
                {
                    // Reading fields of a Deleted DataRow throws, so removed items are skipped in
                    // each of these loops.
                    if (itemsDataSet.Tables["deliveryitems"].Rows[x].RowState == DataRowState.Deleted)
                        continue;
                    // Rows with productstocktype above 0 are counted. For example, two rows of
                    // product 7 with quantities 2 and 3 give productQuantities[7] = 5.
                    if (Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[x]["productstocktype"]) > 0)
                    {
                        if (productQuantities.ContainsKey(Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[x]["productid"])))
                            productQuantities[Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[x]["productid"])] += Convert.ToDouble(itemsDataSet.Tables["deliveryitems"].Rows[x]["productquantity"]);
                        else
                            productQuantities.Add(Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[x]["productid"]), Convert.ToDouble(itemsDataSet.Tables["deliveryitems"].Rows[x]["productquantity"]));
                    }
                }
                if (productQuantities.Count > 0)
                {
                    // When reading fails, forceclose is set, the form closes and saving stops.
                    if (!DB.Interface.readFactoryNums(factorynumDB, productQuantities.Keys.ToArray()))
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }
                    for (int x = 0; x < itemsDataSet.Tables["deliveryitems"].Rows.Count; x++)
                    {
                        if (itemsDataSet.Tables["deliveryitems"].Rows[x].RowState == DataRowState.Deleted)
                            continue;
                        // Rows whose productfactorynums value is nonzero carry a JSON string array
                        // of factory numbers in productfactorynum.
                        if (Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[x]["productfactorynums"]) != 0)
                        {
                            string[] factorynums = JsonConvert.DeserializeObject<string[]>(itemsDataSet.Tables["deliveryitems"].Rows[x]["productfactorynum"].ToString());
                            int productid = Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[x]["productid"]);
                            foreach (string factorynum in factorynums)
                            {
                                // Only Unchanged rows are searched, so a number already deleted by
                                // an earlier iteration is not found again. For example, two rows
                                // both listing "A1": the first deletes it and the second finds
                                // nothing. A duplicate on the note therefore fails the same way as
                                // a number missing from the database.
                                DataRow[] rows = factorynumDB.Tables["factorynums"].Select("productid = " + productid + " AND factorynum ='" + factorynum + "'", "", DataViewRowState.Unchanged);
                                if (rows.Length == 0)
                                {
                                    MessageBox.Show("Többször szerepel ugyanahhoz a termékhez ugyanaz a gyári szám, vagy a megadott gyári szám már nem szerepel az adatbázisban.\n\nTermék neve: " + itemsDataSet.Tables["deliveryitems"].Rows[x]["productname"].ToString() + "\nGyári száma: " + itemsDataSet.Tables["deliveryitems"].Rows[x]["productfactorynum"].ToString(), "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                // Marking the row deleted reserves the number. The change reaches
                                // the database through writeFactoryNums after the items are saved.
                                rows[0].Delete();
                            }

                        }
                    }
                    // sizes receives the current stock size for each counted product.
                    Dictionary<int, double> sizes = new Dictionary<int, double>();
                    if (!DB.Interface.readProductStockSize(sizes, productQuantities.Keys.ToArray()))
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }
                    for (int x = 0; x < itemsDataSet.Tables["deliveryitems"].Rows.Count; x++)
                    {
                        if (itemsDataSet.Tables["deliveryitems"].Rows[x].RowState == DataRowState.Deleted)
                            continue;
                        // Only stock type 2 blocks locking; type 1 quantities are still decreased
                        // later. The summed quantity is compared, so a product split over rows of
                        // 2 and 3 against a stock of 4 is refused (5 > 4).
                        if (Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[x]["productstocktype"]) == 2)
                        {
                            int productid = Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[x]["productid"]);
                            if (productQuantities[productid] > sizes[productid])
                            {
                                MessageBox.Show("A számla nem zárható le, mert a következő termékből nincs elég készleten.\n\n" + itemsDataSet.Tables["deliveryitems"].Rows[x]["productname"].ToString(), "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }
            }
            // The header row is filled first. When locking, this is also where the note number is
            // assigned.
            writeDeliveryNoteToDataSet();
            // A locked note without a number means no number could be obtained, in which case
            // writeDeliveryNoteToDataSet has already closed the form.
            if (locked && deliveryDataSet.Tables["deliverynotes"].Rows[0]["deliverynum"] == DBNull.Value)
                return false;
            // The number is passed through Document.numWithoutPrefix with
            // Settings.DeliveryNote.Prefix. The returned id is the note's id when at least 0,
            // while -1 and -2 are handled as failures below.
            int id = DB.Interface.writeDeliveryNote(deliveryDataSet, Document.numWithoutPrefix(deliveryDataSet.Tables["deliverynotes"].Rows[0]["deliverynum"].ToString(), Settings.DeliveryNote.Prefix), locked);

            if (id > -1)
            {
                // A new note takes the id from the write. A note in editMode keeps the id already
                // in its row.
                if (!editMode)
                    this.deliveryDataSet.Tables["deliverynotes"].Rows[0]["id"] = id;

                // Every remaining item row is linked to the header's id before the items are
                // written.
                foreach (DataRow row in itemsDataSet.Tables["deliveryitems"].Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        if (editMode)
                            row["deliveryid"] = deliveryDataSet.Tables["deliverynotes"].Rows[0]["id"];
                        else
                            row["deliveryid"] = id;
                    }
                }

                //ha a tételeket nem sikerült elmenteni akkor visszatérünk hibával
                if (DB.Interface.writeDeliveryItems(itemsDataSet) < 0)
                {
                    forceclose = true;
                    Close();
                    return false;
                }

                // Stock is decreased and factory-number deletions are written only after the
                // header and the items have been stored.
                if (locked && Settings.Module.StockControl && productQuantities.Count > 0)
                {
                    if (!DB.Interface.decreaseStock(productQuantities))
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }
                    if (DB.Interface.writeFactoryNums(factorynumDB) < 0)
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }
                }

                // After a successful write the form switches to editMode, so later saves update
                // the same note instead of creating another.
                setUnDirty();
                editMode = true;
                if (locked)
                {
                    // A locked note becomes read-only. The date pickers are reloaded from the
                    // saved row, and the subtitle shows the note number.
                    setEditable(false);
                    deliveryDatePicker.Value = Convert.ToDateTime(deliveryDataSet.Tables["deliverynotes"].Rows[0]["deliverydate"]);
                    transportDatePicker.Value = Convert.ToDateTime(deliveryDataSet.Tables["deliverynotes"].Rows[0]["transportdate"]);
                    formSubTitle.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["deliverynum"].ToString();
                }
                else 
                {
                    // An unlocked save shows the draft title.
                    formSubTitle.Text = "Piszkozat szállítólevél";
                }
                return true;
            }
            else if (id == -2)
            {
                // -2 only resets locked. -1 also resets it and shows an error, so the user can
                // keep editing the draft.
                locked = false;
                return false;
            }
            else if (id == -1)
            {
                locked = false;
                MessageBox.Show("Hiba a szállítólevél lezárása során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Any other negative id fails without a message.
            return false;
        }

        /// <summary>
        /// Copies the form controls and Settings into the single deliverynotes row, creating the
        /// table and the row on first use. Optional fields are stored as DBNull when their source
        /// is empty or disabled.
        /// </summary>
        private void writeDeliveryNoteToDataSet()
        {
            // With no tables yet, Document.SetDeliverynoteDataSetTableAndColumns builds the schema
            // before the row is accessed.
            if (deliveryDataSet.Tables.Count == 0)
            {
                Document.SetDeliverynoteDataSetTableAndColumns(deliveryDataSet);
            }

            DataRow row;

            //ha ez egy új számla akkor készítünk egy új sort
            if (deliveryDataSet.Tables["deliverynotes"].Rows.Count > 0)
                row = deliveryDataSet.Tables["deliverynotes"].Rows[0];
            else
                row = deliveryDataSet.Tables["deliverynotes"].Rows.Add();

            row["userid"] = Settings.User.ID;
            // Dates are stored as "yyyy-MM-dd HH:mm:ss" strings.
            row["deliverydate"] = deliveryDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            row["transportdate"] = transportDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            // locked is stored as 1 or 0.
            row["locked"] = (locked == true) ? 1 : 0;
            row["price"] = priceBox.Text;
            row["taxvalue"] = taxBox.Text;
            row["totalprice"] = totalPriceBox.Text;
            row["currency"] = currencyBox.SelectedValue;
            if (isForeign)
            {
                row["currencyType"] = 1;
            }
            else
            {
                row["currencyType"] = 0;
            }

            row["bilanguage"] = (bilanguageBox.Checked == true) ? 1 : 0;
            // The exchange rate is taken from the first currenciesDataSet row whose iso equals the
            // selected currency. With no such row, the [0] index throws.
            row["currencyValue"] = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            row["comment"] = commentBox.Text;
            row["footinfo"] = Settings.DeliveryNote.Footinfo;
            // printcount is reset to 0 on every write.
            row["printcount"] = 0;
            
            // A number is assigned only when locking and only once. It is taken from the delivery
            // date's year, and a row that already has a number keeps it.
            if (locked == true && row["deliverynum"] == DBNull.Value)
            {
                string deliverynum = Document.getNextDeliveryNoteNum(deliveryDatePicker.Value.Year.ToString());
                // An empty result means no number could be obtained. The form is closed and
                // deliverynum stays DBNull, which saveDeliveryNote checks.
                if (deliverynum == "")
                {
                    forceclose = true;
                    Close();
                    return;
                }

                row["deliverynum"] = deliverynum;
            }

            // invoicenum is written only when given, so an earlier value stays otherwise.
            if (invoiceNumBox.TextLength > 0)
                row["invoicenum"] = invoiceNumBox.Text;
            // ordernum is always written, even when empty. The partner code is stored only when
            // given and with leading zeros trimmed, so 00042 becomes 42.
            row["ordernum"] = ordernumBox.Text;

            //a partner adatai
            if (codeBox.TextLength > 0)
                row["partnerid"] = codeBox.Text.TrimStart('0');            
            row["partnername"] = nameBox.Text;
            row["partnercountry"] = countryBox.Text;
            row["partnerarea"] = areaBox.Text;
            row["partnercity"] = cityBox.Text;
            row["partneraddress"] = addressBox.Text;
            // Spaces and hyphens are trimmed only at the ends, so " 12345678-1-42 " is stored as
            // "12345678-1-42", while input made only of those characters becomes DBNull.
            if (taxnumBox.Text.Trim(" -".ToCharArray()).Length > 0)
                row["partnertaxnum"] = taxnumBox.Text.Trim(" -".ToCharArray());
            else
                row["partnertaxnum"] = DBNull.Value;
            if (eutaxnumBox.TextLength > 0)
                row["partnereutaxnum"] = eutaxnumBox.Text;
            else
                row["partnereutaxnum"] = DBNull.Value;

            // Buyer bank fields are kept only when the setting is Always and the first account
            // group is filled. Otherwise all four are cleared.
            if (Settings.DeliveryNote.BuyerBankAccount == DocumentBankAccountSettings.Always && ban1Box.Text.Length > 0)
            {
                switch (Settings.DeliveryNote.BuyerBank)
                {
                    case DocumentBankSettings.Name:
                        row["partnerbank"] = bankBox.Text;
                        row["partnerswift"] = DBNull.Value;
                        break;
                    case DocumentBankSettings.SWIFT:
                        row["partnerbank"] = DBNull.Value;
                        row["partnerswift"] = swiftBox.Text;
                        break;
                    case DocumentBankSettings.NameAndSWIFT:
                        row["partnerbank"] = bankBox.Text;
                        row["partnerswift"] = swiftBox.Text;
                        break;
                    case DocumentBankSettings.None:
                        row["partnerbank"] = DBNull.Value;
                        row["partnerswift"] = DBNull.Value;
                        break;
                    default:
                        row["partnerbank"] = DBNull.Value;
                        row["partnerswift"] = DBNull.Value;
                        break;
                }
                // The account number joins the three groups with hyphens, and an empty third group
                // becomes eight zeros: 11111111, 22222222 and nothing give
                // 11111111-22222222-00000000.
                row["partnerban"] = ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.Text.Length > 0 ? ban3Box.Text : "00000000");
                // In this branch the IBAN is written only when given. An empty box leaves the
                // previous value in the row.
                if (ibanBox.TextLength > 0)
                    row["partneriban"] = ibanBox.Text;
            }
            else
            {
                row["partnerbank"] = DBNull.Value;
                row["partnerswift"] = DBNull.Value;
                row["partnerban"] = DBNull.Value;
                row["partneriban"] = DBNull.Value;
            }

            //a saját cég adatai
            row["bname"] = Settings.Business.Name;
            // Seller fields come from Settings.Business, not from the form.
            row["bcountry"] = Settings.Business.Country;
            row["barea"] = Settings.Business.Areacode;
            row["bcity"] = Settings.Business.City;
            row["baddress"] = Settings.Business.Address;
            if (Settings.Business.Taxnum.Length > 0)
                row["btaxnum"] = Settings.Business.Taxnum;
            else
                row["btaxnum"] = DBNull.Value;
            if(Settings.Business.Eutaxnum.Length>0)
                row["beutaxnum"] = Settings.Business.Eutaxnum;
            else
                row["beutaxnum"] = DBNull.Value;
            // The seller bank block follows the same scheme as the buyer's, keyed on
            // Settings.DeliveryNote.SellerBankAccount and a nonempty business BAN.
            if (Settings.DeliveryNote.SellerBankAccount == DocumentBankAccountSettings.Always && Settings.Business.BAN.Length > 0)
            {
                switch (Settings.DeliveryNote.SellerBank)
                {
                    case DocumentBankSettings.Name:
                        row["bbank"] = Settings.Business.Bank;
                        row["bswift"] = DBNull.Value;
                        break;
                    case DocumentBankSettings.SWIFT:
                        row["bbank"] = DBNull.Value;
                        row["bswift"] = Settings.Business.SWIFT;
                        break;
                    case DocumentBankSettings.NameAndSWIFT:
                        row["bbank"] = Settings.Business.Bank;
                        row["bswift"] = Settings.Business.SWIFT;
                        break;
                    case DocumentBankSettings.None:
                        row["bbank"] = DBNull.Value;
                        row["bswift"] = DBNull.Value;
                        break;
                    default:
                        row["bbank"] = DBNull.Value;
                        row["bswift"] = DBNull.Value;
                        break;
                }
                row["bban"] = Settings.Business.BAN;
                if (Settings.Business.IBAN.Length > 0)
                    row["biban"] = Settings.Business.IBAN;
                else
                    row["biban"] = DBNull.Value;
            }
            else
            {
                row["bbank"] = DBNull.Value;
                row["bswift"] = DBNull.Value;
                row["bban"] = DBNull.Value;
                row["biban"] = DBNull.Value;
            }
            // Each optional seller contact field is stored only when its DeliveryNote flag is on
            // and the business value is nonempty. Otherwise it is stored as DBNull.
            if (Settings.DeliveryNote.SellerPhone && Settings.Business.Phone.Length > 0)
                row["bphone"] = Settings.Business.Phone;
            else
                row["bphone"] = DBNull.Value;
            if (Settings.DeliveryNote.SellerFax && Settings.Business.Fax.Length > 0)
                row["bfax"] = Settings.Business.Fax;
            else
                row["bfax"] = DBNull.Value;
            if (Settings.DeliveryNote.SellerEmail && Settings.Business.Email.Length > 0)
                row["bemail"] = Settings.Business.Email;
            else
                row["bemail"] = DBNull.Value;
            if (Settings.DeliveryNote.SellerPermnum && Settings.Business.Permnum.Length > 0)
                row["bpermnum"] = Settings.Business.Permnum;
            else
                row["bpermnum"] = DBNull.Value;
            if (Settings.DeliveryNote.SellerTaxnum2 && Settings.Business.Taxnum2.Length > 0)
                row["btaxnum2"] = Settings.Business.Taxnum2;
            else
                row["btaxnum2"] = DBNull.Value;
        }

        /// <summary>
        /// Runs each precondition for locking in turn and returns on the first that fails. It then
        /// sets locked and saves, so the save path assigns a number and applies the stock checks.
        /// </summary>
        private void lockDeliveryNote()
        {
            // Only for a note already in the database: if it was locked elsewhere in the meantime,
            // the form closes without saving.
            if (deliveryDataSet.Tables.Count > 0 && deliveryDataSet.Tables["deliverynotes"].Rows.Count > 0)
            {
                if (DB.Interface.isDocumentLocked(DocumentType.DeliveryNote, Convert.ToInt32(deliveryDataSet.Tables["deliverynotes"].Rows[0]["id"])))
                {
                    MessageBox.Show("Ezt a bizonylatot időközben már lezárták!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                    return;
                }
            }
            // Demo mode never locks.
            if(Settings.DemoMode)
            {
                MessageBox.Show("Demó módban nem lehetséges a szállítólevél lezárása.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An expired serial blocks locking.
            if(!Settings.DemoMode && Settings.Serial.Status == SerialStatus.Expired)
            {
                MessageBox.Show("A termékkulcs lejárt, ezért bizonylatokat nem lehet lezárni. Kérjük igényeljen új termékkulcsot, és aktiválja a programot a Beállítások ablak Licenc panelén.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With business name, city or address empty, OK opens the options dialog on page 2 and
            // then continues with the checks below, without re-checking the business data. Cancel
            // stops.
            if (Settings.Business.Name == "" || Settings.Business.City == "" || Settings.Business.Address == "")
            {
                if (MessageBox.Show("Hiányosak a cégadatok. Kérjük adja meg a hiányzó adatokat a beállítások menüben.", "Hiányzó adatok", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    optionsForm f = new optionsForm(2);
                    f.ShowDialog(this);
                    f.BringToFront();
                    f.Activate();
                    Cursor.Current = Cursors.Default;
                }
                else
                    return;
            }
            if(!validatePartner())
            {
                MessageBox.Show("A partner adatai közül egy vagy több hibás.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (nameBox.TextLength == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0 || countryBox.Text == "")
            {
                MessageBox.Show("A partner adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Select() with no arguments returns current rows only, so deleted items do not count
            // toward the one-item minimum.
            if (itemsDataSet.Tables["deliveryitems"].Select().Length < 1)
            {
                MessageBox.Show("A szállítólevelen nem szerepelnek tételek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // locked must be true before saving, because saveDeliveryNote and
            // writeDeliveryNoteToDataSet read it to run the stock checks and assign the number.
            locked = true;            
         
            // A failed save resets locked so the note stays an editable draft.
            if(!saveDeliveryNote())
            {
                locked = false;
            }
        }
    }
}
