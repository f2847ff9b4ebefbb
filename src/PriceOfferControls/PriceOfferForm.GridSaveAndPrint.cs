/*
 * Edits the offer-item grid, saves and locks a price offer, and prints or previews it. A cell edit
 * is written into the matching "offeritems" DataRow. calculatePricesInDataSet then recomputes that
 * row, and Document.calculatePrices recomputes the offer totals. If either returns false, the edit
 * is rolled back. save and lockOffer check the partner fields and then call saveOffer, which fills
 * the single "priceoffers" row through writeOfferToDataSet before writing offer and items through
 * DB.Interface. The shared `locked` flag decides whether an offer number is assigned, whether the
 * form turns read-only and whether printing is allowed.
 */
using Szamlazo.PrintEngine;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace Szamlazo.PriceOfferControls {
    public partial class PriceOfferForm : Szamlazo.ExtendedForm
    {
        /// <summary>
        /// Commits a finished cell edit into the DataRow that backs the grid row and keeps the
        /// row's derived price cells and the offer totals in step. Column indexes 0, 1 and 12 have
        /// no case in the switch, so they leave columnname empty. Indexes above 6 are numeric and
        /// go through recalculation and rollback. Indexes 2 to 6 are plain text and are only
        /// copied.
        /// </summary>
        private void itemsView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string columnname = "";
            // The grid row is matched to its DataRow by entryid. Element [0] takes the first
            // match, so the table must hold a row with that entryid.
            DataRow itemRow = itemsDataSet.Tables["offeritems"].Select("entryid = '" + itemsView.Rows[e.RowIndex].Cells["entryid"].Value + "'")[0];
            bool isUnitPriceColumn = false;
            bool isTaxColumn = false;
            bool isUnitColumn = false;
            bool isQuantityColumn = false;
            // Besides naming the target column, four of the cases set a flag that picks a branch
            // below. isUnitPriceColumn is passed unchanged to every calculatePricesInDataSet call
            // in this handler, so it is true only when producttaxprice was the edited column.
            switch (e.ColumnIndex)
            {
                case 2:
                    columnname = "productcode";
                    break;
                case 3:
                    columnname = "productname";
                    break;
                case 4:
                    columnname = "productengname";
                    break;
                case 5:
                    columnname = "productimportnum";
                    break;
                case 6:
                    columnname = "productgroup";
                    break;
                case 7:
                    columnname = "productquantity";
                    isQuantityColumn = true;
                    break;
                case 8:
                    columnname = "productunit";
                    isUnitColumn = true;
                    break;
                case 9:
                    columnname = "productprice";
                    break;
                case 10:
                    columnname = "producttaxprice";
                    isUnitPriceColumn = true;
                    break;
                case 11:
                    columnname = "productdiscount";
                    break;
                case 13:
                    columnname = "producttax";
                    isTaxColumn = true;
                    break;
            }
            // Quantity, unit, price, tax price, discount and tax columns land here. A unit change
            // takes its own path; every other numeric edit goes through the two-stage overflow
            // check.
            if (e.ColumnIndex > 6)
            {

                // The unit is stored as text. Unit "-", or a productfactorynum that is neither
                // empty nor "[]", pins the quantity to 1 and makes the quantity cell read-only.
                // The row and the offer totals are then recomputed, and the derived cells are
                // refreshed from the row.
                if (isUnitColumn)
                {
                    itemRow[columnname] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    // For example, choosing unit "-" on a row with quantity 5 sets both the row
                    // and the grid cell to 1 before the prices are recalculated.
                    if (itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "-" || (itemRow["productfactorynum"].ToString() != "" && itemRow["productfactorynum"].ToString() != "[]"))
                    {
                        itemRow["productquantity"] = 1d;
                        itemsView.Rows[e.RowIndex].Cells["quantity"].Value = 1d;
                        itemsView.Rows[e.RowIndex].Cells["quantity"].ReadOnly = true;
                        calculatePricesInDataSet(itemRow, isUnitPriceColumn);
                        Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
                        itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(itemRow["productprice"]);
                        itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(itemRow["producttaxprice"]);
                        itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(itemRow["productvalue"]);
                        itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(itemRow["producttaxvalue"]);
                        itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(itemRow["productsubtotal"]);
                    }
                    else
                    {
                        // Any other unit, on a row without such a factory number, makes the
                        // quantity editable again. The quantity cell's formatter is then switched
                        // to match the new unit in either case.
                        itemsView.Rows[e.RowIndex].Cells["quantity"].ReadOnly = false;
                    }
                    ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Formatter = UnitFormatters.Get(itemRow["productunit"].ToString());
                }
                else
                {
                    // These values are captured before the edit is written, because both rollback
                    // branches below restore them: the old value of the edited column, the
                    // quantity cell's current Maximum, the old quantity and the old tax name.
                    double previousValue = Convert.ToDouble(itemRow[columnname]);
                    double upperBoundQuantity = ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;
                    double previousQuantity = Convert.ToDouble(itemRow["productquantity"]);
                    string previousTaxName = itemRow["producttaxname"].ToString();
                    // The tax cell's Value holds a tax name. The row stores the matching
                    // Percentage from the taxes list and keeps the cell's displayed text as
                    // producttaxname.
                    if (isTaxColumn)
                    {
                        itemRow[columnname] = taxes.Find(x => x.Name == itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()).Percentage;
                        itemRow["producttaxname"] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();
                    }
                    else
                    {
                        // The edited value goes in as a string, and the DataColumn converts it to
                        // its own type.
                        itemRow[columnname] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }
                    // The first check: calculatePricesInDataSet returned false for this row. The
                    // old value is restored in both the row and the cell, and the row is
                    // recomputed from it before the warning is shown. For the tax column the cell
                    // gets the old name back, because the cell displays names, not percentages.
                    if (!calculatePricesInDataSet(itemRow, isUnitPriceColumn))
                    {
                        itemRow[columnname] = previousValue;
                        if (isTaxColumn)
                        {
                            itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = previousTaxName;
                            itemRow["producttaxname"] = previousTaxName;
                        }
                        else
                        {
                            itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = previousValue;
                        }
                        calculatePricesInDataSet(itemRow, isUnitPriceColumn);
                        MessageBox.Show("A szerkesztett tétel értéke meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Unless quantity itself was edited, the quantity bounds are re-derived from
                    // the new per-unit subtotal so that quantity times unit price stays within
                    // about 1e12. Example: subtotal 6000 over quantity 2 gives 3000 per unit, so
                    // Maximum = floor(1e12 / 3000) = 333333333 and Minimum = -333333333. Math.Abs
                    // keeps Maximum positive when the unit value is negative.
                    if (!isQuantityColumn)
                    {
                        ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999.99999999999 / (Convert.ToDouble(itemRow["productsubtotal"]) / Convert.ToDouble(itemRow["productquantity"]))));
                        ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;
                        // If the grid's quantity cell no longer matches the row after the bounds
                        // change, the cell's value is taken into the row and the row is
                        // recomputed.
                        if (Convert.ToDouble(itemsView.Rows[e.RowIndex].Cells["quantity"].Value) != Convert.ToDouble(itemRow["productquantity"]))
                        {
                            itemRow["productquantity"] = Convert.ToDouble(itemsView.Rows[e.RowIndex].Cells["quantity"].Value);
                            calculatePricesInDataSet(itemRow, isUnitPriceColumn);
                        }
                    }
                    // The second check: Document.calculatePrices returned false for the whole
                    // offer, with the currency-is-HUF flag and payMethodBox index not 0 passed in.
                    // The edited value is restored, and for non-quantity edits so are the old
                    // quantity and its old Maximum. Both the row and the totals are then
                    // recomputed before the warning.
                    if (!Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
                    {
                        itemRow[columnname] = previousValue;
                        if (isTaxColumn)
                        {
                            itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = previousTaxName;
                            itemRow["producttaxname"] = previousTaxName;
                        }
                        else
                        {
                            itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = previousValue;
                        }
                        if (!isQuantityColumn)
                        {
                            ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = upperBoundQuantity;
                            itemRow["productquantity"] = previousQuantity;
                            itemsView.Rows[e.RowIndex].Cells["quantity"].Value = previousQuantity;
                        }
                        calculatePricesInDataSet(itemRow, isUnitPriceColumn);
                        Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
                        MessageBox.Show("Az árajánlat végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // The derived cells are refreshed from the row on every path, whether the edit
                    // was kept or rolled back.
                    itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(itemRow["productprice"]);
                    itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(itemRow["producttaxprice"]);
                    itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(itemRow["productvalue"]);
                    itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(itemRow["producttaxvalue"]);
                    itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(itemRow["productsubtotal"]);
                }
            }
            else
            {
                // For text columns 2 to 6, a cleared cell (null Value) is handled by column. The
                // product name cannot be blanked: the cell gets the stored name back. Any other
                // text column is stored as an empty string.
                if (itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    itemRow[columnname] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
                else
                {
                    if (columnname == "productname")
                        itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = itemRow[columnname];
                    else
                        itemRow[columnname] = "";
                }
            }
        }

        /// <summary>
        /// Every committed cell value change triggers a re-sort, which sortDGV skips unless
        /// sortItems is set.
        /// </summary>
        private void itemsView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            sortDGV();
        }

        private void sortDGV()
        {
            // Sorting is queued with BeginInvoke so it runs after the current cell event has
            // finished, not while the grid is still committing the edit.
            if (sortItems)
            {
                this.BeginInvoke(new MethodInvoker(executeSortDGV));
            }
        }

        /// <summary>
        /// Sorts the whole grid in ascending order using itemsRowComparer, which decides the order
        /// of the rows.
        /// </summary>
        private void executeSortDGV()
        {
            itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));
        }

        /// <summary>
        /// Double-clicking a data cell of an unlocked offer opens it for editing. Header clicks
        /// report RowIndex -1 and are ignored. BeginEdit(true) selects the cell's existing content.
        /// </summary>
        private void itemsView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!locked && e.RowIndex > -1)
            {
                itemsView.CurrentCell = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// A double-click on empty grid space (hit type None), not on a row or header, adds the
        /// currently selected product. Nothing is added while the offer is locked.
        /// </summary>
        private void itemsView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!locked)
            {
                var hitTest = itemsView.HitTest(e.X, e.Y);
                if (hitTest.Type == DataGridViewHitTestType.None)
                {
                    addSelectedProduct();
                }
            }
        }

        /// <summary>
        /// Enter on a selected row opens that item for modification by its pid and entryid.
        /// SuppressKeyPress stops the grid's own Enter handling, which would otherwise move the
        /// current cell to the next row.
        /// </summary>
        private void itemsView_KeyDown(object sender, KeyEventArgs e)
        {
            if (itemsView.SelectedRows.Count > 0 && e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                modifyItem(int.Parse(itemsView.SelectedRows[0].Cells["pid"].Value.ToString()), int.Parse(itemsView.SelectedRows[0].Cells["entryid"].Value.ToString()));
            }
        }



        /// <summary>
        /// Save button; the bool result of save is not used here.
        /// </summary>
        private void saveBtn_ButtonClick(object sender, EventArgs e)
        {
            save();
        }

        /// <summary>
        /// Lock button; every check and the save happen in lockOffer.
        /// </summary>
        private void lockBtn_Click(object sender, EventArgs e)
        {
            lockOffer();
        }

        /// <summary>
        /// Checks run in order: partner validity first, then the required name, city, address and
        /// country fields. Each failure warns and returns false without touching the data set. Only
        /// when both pass is saveOffer's result returned.
        /// </summary>
        private bool save()
        {
            if (!validatePartner())
            {
                MessageBox.Show("A partner adatai közül egy vagy több hibás.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (nameBox.TextLength == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0 || countryBox.Text == "")
            {
                MessageBox.Show("A partner adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return saveOffer();
        }

        /// <summary>
        /// writeOfferToDataSet runs first. When it cannot get an offer number it closes the form
        /// and leaves offernum DBNull, which the locked check below turns into a false return.
        /// DB.Interface.writeOffer gets the number with the configured prefix removed. Its result
        /// is an id when above -1. The codes -2 and -1 both unlock the form, and only -1 shows an
        /// error message.
        /// </summary>
        private bool saveOffer()
        {
            writeOfferToDataSet();
            if (locked && offerDataSet.Tables["priceoffers"].Rows[0]["offernum"] == DBNull.Value)
            {
                return false;
            }
            int id = DB.Interface.writeOffer(offerDataSet, Document.numWithoutPrefix(offerDataSet.Tables["priceoffers"].Rows[0]["offernum"].ToString(), Settings.PriceOffer.Prefix), locked);
            if (id > -1)
            {
                // A new offer takes the id the database returned. In edit mode the row already
                // holds its id, so that id is kept.
                if (!editMode)
                {
                    offerDataSet.Tables["priceoffers"].Rows[0]["id"] = id;
                }
                // Every live item row is stamped with the offer id before the items are written.
                // Deleted rows are skipped, because reading or writing fields of a Deleted DataRow
                // throws.
                foreach (DataRow row in itemsDataSet.Tables["offeritems"].Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        if (editMode)
                        {
                            row["offerid"] = offerDataSet.Tables["priceoffers"].Rows[0]["id"];
                        }
                        else
                        {
                            row["offerid"] = id;
                        }
                    }
                }
                // If writing the items fails, the form is force-closed instead of being left half
                // saved.
                if (DB.Interface.writeOfferItems(itemsDataSet) < 0)
                {
                    forceclose = true;
                    this.Close();
                    return false;
                }
                // After a successful write, the form is no longer dirty and switches to edit mode,
                // so later saves keep the existing id.
                setUnDirty();
                editMode = true;
                // A locked offer becomes read-only. The date picker is reloaded from the stored
                // offerdate, and the subtitle shows the offer number and status.
                if (locked)
                {
                    setEditable(false);
                    offerDatePicker.Value = DateTime.Parse(offerDataSet.Tables["priceoffers"].Rows[0]["offerdate"].ToString());
                    formSubTitle.Text = offerDataSet.Tables["priceoffers"].Rows[0]["offernum"].ToString() + " - " + statusBox.Text;
                }
                else
                {
                    formSubTitle.Text = "Piszkozat árajánlat";
                }
                return true;
            }
            else if (id == -2)
            {
                locked = false;
                return false;
            }
            else if (id == -1)
            {
                MessageBox.Show("Hiba az árajánlat lezárása során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                locked = false;
                return false;
            }
            else
            {
                return false;
            }
        }

        private void lockOffer()
        {
            // Before anything else, the database is asked whether this offer was locked in the
            // meantime. That query needs an existing priceoffers row to take the id from. If the
            // offer is already locked, the user is warned and the form closes.
            if (offerDataSet.Tables.Count > 0 && offerDataSet.Tables["priceoffers"].Rows.Count > 0 && DB.Interface.isDocumentLocked(DocumentType.PriceOffer, Convert.ToInt32(offerDataSet.Tables["priceoffers"].Rows[0]["id"])))
            {
                MessageBox.Show("Ezt a bizonylatot időközben már lezárták!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
            else
            {
                // Locking is refused in demo mode and when the serial status is Expired.
                if (Settings.DemoMode)
                {
                    MessageBox.Show("Demó módban nem lehetséges az árajánlat lezárása.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (!Settings.DemoMode && Settings.Serial.Status == SerialStatus.Expired)
                {
                    MessageBox.Show("A termékkulcs lejárt, ezért bizonylatokat nem lehet lezárni. Kérjük igényeljen új termékkulcsot, és aktiválja a programot a Beállítások ablak Licenc panelén.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (Settings.Business.Name == "" || Settings.Business.City == "" || Settings.Business.Address == "")
                {
                    // If the business name, city or address is missing, choosing OK opens the
                    // options form on page 2, and execution then continues to the partner checks
                    // below. Cancel aborts the lock.
                    if (MessageBox.Show("Hiányosak a cégadatok. Kérjük adja meg a hiányzó adatokat a beállítások menüben.", "Hiányzó adatok", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        optionsForm form9 = new optionsForm(2);
                        form9.ShowDialog(this);
                        form9.BringToFront();
                        form9.Activate();
                        form9.Dispose();
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        return;
                    }
                }
                if (!validatePartner())
                {
                    MessageBox.Show("A partner adatai közül egy vagy több hibás.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (nameBox.TextLength == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0 || countryBox.Text == "")
                {
                    MessageBox.Show("A partner adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Only CurrentRows are counted, so items deleted in this session do not count
                    // toward the one item required before locking.
                    if (itemsDataSet.Tables["offeritems"].Select("", "", DataViewRowState.CurrentRows).Length < 1)
                    {
                        MessageBox.Show("Az árajánlaton nem szerepelnek tételek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // locked must be set before saveOffer, because writeOfferToDataSet only
                        // assigns an offer number when the offer is locked. It is reset if the
                        // save fails, so the form stays editable.
                        locked = true;
                        if (!saveOffer())
                        {
                            locked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the form state into the single "priceoffers" row, creating the table schema and
        /// the row on first use. Dates are written as "yyyy-MM-dd HH:mm:ss". Price, tax and total
        /// come from the textboxes that Document.calculatePrices fills. currencyValue is looked up
        /// by ISO code in the currencies table, so the selected currency must be present there.
        /// </summary>
        private void writeOfferToDataSet()
        {
            if (offerDataSet.Tables.Count == 0)
            {
                Document.SetPriceofferDataSetTableAndColumns(offerDataSet);
            }
            DataRow row;
            if (offerDataSet.Tables["priceoffers"].Rows.Count > 0)
            {
                row = offerDataSet.Tables["priceoffers"].Rows[0];
            }
            else
            {
                row = offerDataSet.Tables["priceoffers"].Rows.Add();
            }
            row["userid"] = Settings.User.ID;
            row["deadlinedate"] = deadlineDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            row["offerdate"] = offerDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");

            // paymethod is written only when a payment method is selected; otherwise the row keeps
            // its earlier value.
            if (payMethodBox.SelectedIndex > -1) { row["paymethod"] = payMethodBox.SelectedIndex; }
            row["locked"] = locked ? 1 : 0;
            row["price"] = priceBox.Text;
            row["taxvalue"] = taxBox.Text;
            row["totalprice"] = totalPriceBox.Text;
            row["currency"] = currencyBox.SelectedValue;
            if (isForeign)
            {
                row["currencyType"] = 1;
            }
            else { row["currencyType"] = 0; }
            row["bilanguage"] = bilanguageBox.Checked ? 1 : 0;
            row["currencyValue"] = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            row["comment"] = commentBox.Text;
            row["footinfo"] = Settings.PriceOffer.Footinfo;
            // An offer number is drawn only when the offer is being locked and has none yet, so
            // drafts stay unnumbered and a locked number never changes. If no number is returned,
            // the form is force-closed and the fields below are not written.
            if (locked && row["offernum"] == DBNull.Value)
            {
                string num = Document.getNextPriceOfferNum(offerDatePicker.Value.Year.ToString());
                if (num == "")
                {
                    forceclose = true;
                    this.Close();
                    return;
                }
                row["offernum"] = num;
            }

            row["status"] = statusBox.SelectedIndex;
            // printcount is set back to 0 on every call. preview relies on this: an unlocked offer
            // previews with a count of 1 after its increment.
            row["printcount"] = 0;

            if (codeBox.TextLength > 0)
            {
                // Leading zeros are stripped from the partner code, so "000123" becomes "123". If
                // codeBox is empty, partnerid is not touched.
                row["partnerid"] = codeBox.Text.TrimStart(new char[] { '0' });
            }
            row["partnername"] = nameBox.Text;
            row["partnercountry"] = countryBox.Text;
            row["partnerarea"] = areaBox.Text;
            row["partnercity"] = cityBox.Text;
            row["partneraddress"] = addressBox.Text;

            // Spaces and hyphens are trimmed only from the ends of the tax number. A box holding
            // only separators, such as " - ", stores DBNull.
            if (taxnumBox.Text.Trim(" -".ToCharArray()).Length > 0)
            {
                row["partnertaxnum"] = taxnumBox.Text.Trim(" -".ToCharArray());
            }
            else row["partnertaxnum"] = DBNull.Value;
            if (eutaxnumBox.TextLength > 0)
            {
                row["partnereutaxnum"] = eutaxnumBox.Text;
            }
            else row["partnereutaxnum"] = DBNull.Value;

            // Buyer bank data is written when the setting is Always, or when it is OnTransfer and
            // payMethodBox index 0 is selected. It is written only if the first account group is
            // filled in; otherwise the bank, SWIFT, account and IBAN columns are all cleared.
            if (Settings.PriceOffer.BuyerBankAccount == DocumentBankAccountSettings.Always || (Settings.PriceOffer.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer && payMethodBox.SelectedIndex == 0))
            {
                if (ban1Box.Text.Length > 0)
                {
                    switch (Settings.PriceOffer.BuyerBank)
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
                    // The account is joined from three groups, and an empty third group becomes
                    // eight zeros. For example, "12345678" and "87654321" with an empty third box
                    // give "12345678-87654321-00000000". An empty IBAN box leaves partneriban as
                    // it was.
                    row["partnerban"] = ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.Text.Length > 0 ? ban3Box.Text : "00000000");
                    if (ibanBox.TextLength > 0)
                    {
                        row["partneriban"] = ibanBox.Text;
                    }
                }
                else
                {
                    row["partnerbank"] = DBNull.Value;
                    row["partnerswift"] = DBNull.Value;
                    row["partnerban"] = DBNull.Value;
                    row["partneriban"] = DBNull.Value;
                }
            }
            else
            {
                row["partnerbank"] = DBNull.Value;
                row["partnerswift"] = DBNull.Value;
                row["partnerban"] = DBNull.Value;
                row["partneriban"] = DBNull.Value;
            }

            // The seller's details are copied from Settings.Business into the offer on every
            // write. Optional numbers become DBNull when they are empty.
            row["bname"] = Settings.Business.Name;
            row["bcountry"] = Settings.Business.Country;
            row["barea"] = Settings.Business.Areacode;
            row["bcity"] = Settings.Business.City;
            row["baddress"] = Settings.Business.Address;
            if (Settings.Business.Taxnum.Length > 0)
            {
                row["btaxnum"] = Settings.Business.Taxnum;
            }
            else row["btaxnum"] = DBNull.Value;
            if (Settings.Business.Eutaxnum.Length > 0)
            {
                row["beutaxnum"] = Settings.Business.Eutaxnum;
            }
            else row["beutaxnum"] = DBNull.Value;
            // The seller bank follows the same Always or OnTransfer rule, driven by
            // Settings.Business.BAN. Unlike the buyer side, an empty IBAN is explicitly written as
            // DBNull here.
            if (Settings.PriceOffer.SellerBankAccount == DocumentBankAccountSettings.Always || (Settings.PriceOffer.SellerBankAccount == DocumentBankAccountSettings.OnTransfer && payMethodBox.SelectedIndex == 0))
            {
                if (Settings.Business.BAN.Length > 0)
                {
                    switch (Settings.PriceOffer.SellerBank)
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
                    {
                        row["biban"] = Settings.Business.IBAN;
                    }
                    else
                    {
                        row["biban"] = DBNull.Value;
                    }
                }
                else
                {
                    row["bbank"] = DBNull.Value;
                    row["bswift"] = DBNull.Value;
                    row["bban"] = DBNull.Value;
                    row["biban"] = DBNull.Value;
                }
            }
            else
            {
                row["bbank"] = DBNull.Value;
                row["bswift"] = DBNull.Value;
                row["bban"] = DBNull.Value;
                row["biban"] = DBNull.Value;
            }
            // Each optional seller contact field needs both its PriceOffer setting switched on and
            // a non-empty business value. Otherwise it is stored as DBNull.
            if (Settings.PriceOffer.SellerPhone && Settings.Business.Phone.Length > 0)
            {
                row["bphone"] = Settings.Business.Phone;
            }
            else
            {
                row["bphone"] = DBNull.Value;
            }
            if (Settings.PriceOffer.SellerFax && Settings.Business.Fax.Length > 0)
            {
                row["bfax"] = Settings.Business.Fax;
            }
            else
            {
                row["bfax"] = DBNull.Value;
            }
            if (Settings.PriceOffer.SellerEmail && Settings.Business.Email.Length > 0)
            {
                row["bemail"] = Settings.Business.Email;
            }
            else
            {
                row["bemail"] = DBNull.Value;
            }
            if (Settings.PriceOffer.SellerPermnum && Settings.Business.Permnum.Length > 0)
            {
                row["bpermnum"] = Settings.Business.Permnum;
            }
            else
            {
                row["bpermnum"] = DBNull.Value;
            }
            if (Settings.PriceOffer.SellerTaxnum2 && Settings.Business.Taxnum2.Length > 0)
            {
                row["btaxnum2"] = Settings.Business.Taxnum2;
            }
            else
            {
                row["btaxnum2"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Printing needs a locked offer and an installed printer whose name equals
        /// Settings.Printer.Name. If that printer is missing, the options form can be opened on
        /// page 3, but nothing is printed in this call.
        /// </summary>
        private void print()
        {
            if (!locked)
            {
                MessageBox.Show("Nyomtatni csak lezárt árajánlatot lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            bool printerexists = false;
            foreach (string str in PrinterSettings.InstalledPrinters)
            {
                if (str == Settings.Printer.Name)
                {
                    printerexists = true;
                    break;
                }
            }
            if (!printerexists)
            {
                if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    optionsForm form9 = new optionsForm(3);
                    form9.ShowDialog(this);
                    form9.BringToFront();
                    form9.Activate();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                else
                {
                    return;
                }
            }
            int copies = Settings.PriceOffer.Copies;
            // A reprint asks how many copies to make. For example, with printcount 2 the copies
            // dialog appears, and anything other than Yes cancels. A first print uses
            // Settings.PriceOffer.Copies.
            if (int.Parse(offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString()) > 0)
            {
                PrintCopiesDialog copiesDialog = new PrintCopiesDialog();
                if (copiesDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
                {
                    copies = copiesDialog.copies;
                }
                else
                {
                    return;
                }
            }
            // Each copy first increments printcount and saves it to the database, then prints. If
            // printing throws, the count is decremented and saved again. If the save itself fails,
            // the count is decremented only in memory and that copy is skipped.
            for (int i = 0; i < copies; i++)
            {
                offerDataSet.Tables["priceoffers"].Rows[0]["printcount"] = int.Parse(offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString()) + 1;
                if (DB.Interface.writeOffer(offerDataSet, "", false) > -1)
                {
                    oldOfferPrinter printer = new oldOfferPrinter(offerDataSet, itemsDataSet, Settings.Business, Settings.Printer, Settings.PriceOffer);
                    try
                    {
                        printer.Print();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        offerDataSet.Tables["priceoffers"].Rows[0]["printcount"] = int.Parse(offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString()) - 1;
                        DB.Interface.writeOffer(offerDataSet, "", false);
                    }
                }
                else
                {
                    MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    offerDataSet.Tables["priceoffers"].Rows[0]["printcount"] = int.Parse(offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString()) - 1;
                }
                // The label shows "no" for a count of 0, and the copy count otherwise.
                if (offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString() == "0")
                {
                    printCountLbl.Text = "Nyomtatva: nem";
                }
                else
                {
                    printCountLbl.Text = "Nyomtatva: " + offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString() + " példány";
                }
            }
        }

        /// <summary>
        /// Preview needs the same printer check but not a locked offer. For an unlocked offer the
        /// current form state is written to the data set first, so the preview shows unsaved edits.
        /// </summary>
        private void preview()
        {
            bool printerexists = false;
            foreach (string str in PrinterSettings.InstalledPrinters)
            {
                if (str == Settings.Printer.Name)
                {
                    printerexists = true;
                    break;
                }
            }
            if (!printerexists)
            {
                if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    optionsForm form9 = new optionsForm(3);
                    form9.ShowDialog(this);
                    form9.BringToFront();
                    form9.Activate();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                else
                {
                    return;
                }
            }
            if (!locked)
            {
                writeOfferToDataSet();
            }
            // printcount is raised only while the preview dialog is open, so the printer object
            // sees the count a real print would write. It is restored afterwards and never saved
            // to the database.
            offerDataSet.Tables["priceoffers"].Rows[0]["printcount"] = int.Parse(offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString()) + 1;
            oldOfferPrinter printer = new oldOfferPrinter(offerDataSet, itemsDataSet, Settings.Business, Settings.Printer, Settings.PriceOffer);
            CustomPrintPreview preview = new CustomPrintPreview(printer, false);
            preview.ShowDialog(this);
            offerDataSet.Tables["priceoffers"].Rows[0]["printcount"] = int.Parse(offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString()) - 1;
        }

        /// <summary>
        /// Print button; all checks happen in print.
        /// </summary>
        private void printBtn_Click(object sender, EventArgs e)
        {
            print();
        }

        /// <summary>
        /// Preview button; all checks happen in preview.
        /// </summary>
        private void previewBtn_Click(object sender, EventArgs e)
        {
            preview();
        }

    }
}
