/*
 * Handles the item grid edits, saving, locking, printing and preview of a pro forma document. A
 * cell edit in itemsView is copied into the matching row of the "proformaitems" table. That row is
 * recalculated by calculatePricesInDataSet, and the document totals by Document.calculatePrices.
 * If a row or the total goes past the allowed maximum, the edit is rolled back. save and
 * lockProForma check the partner fields first and then call saveProForma. saveProForma copies the
 * form into the single "proformas" row through writeProFormaToDataSet and then writes the header
 * and the items through DB.Interface. The locked flag is shared state: it decides whether a number
 * is assigned, whether printing is allowed, and it is cleared again when locking fails.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using Szamlazo;
using Szamlazo.PrintEngine;

namespace Szamlazo.ProFormaControls
{
    public partial class ProFormaForm : ExtendedForm
    {
        #region "Eseménykezelők"
        /// <summary>
        /// Copies one edited cell into the item's DataRow. Text columns are stored as they are.
        /// Quantity, unit, price, discount and tax edits trigger a row recalculation and a document
        /// recalculation, and either one can roll the edit back. The switch below maps column
        /// positions to DataRow column names, so it must change whenever the grid's column order
        /// changes.
        /// </summary>
        private void itemsView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string data = String.Empty;
            DataGridViewRow row = this.itemsView.Rows[e.RowIndex];

            // Finds the backing DataRow through the grid row's entryid cell. Each grid row must
            // have exactly one matching row in "proformaitems"; if there is none, indexing [0]
            // throws.
            DataRow itemRow = itemsDataSet.Tables["proformaitems"].Select("entryid = '" + this.itemsView.Rows[e.RowIndex].Cells["entryid"].Value + "'")[0];

            // These flags record what kind of field was edited. Only the gross price column (10)
            // sets isPriceChanged, and that flag is passed on to every calculatePricesInDataSet
            // call in this handler.
            bool isPriceChanged = false;
            bool isTaxChanged = false;
            bool isUnitChanged = false;
            bool isQuantityChanged = false;

            switch (e.ColumnIndex)
            {
                case 2:
                    data = "productcode";
                    break;
                case 3:
                    data = "productname";
                    break;
                case 4:
                    data = "productengname";
                    break;
                case 5:
                    data = "productimportnum";
                    break;
                case 6:
                    data = "productgroup";
                    break;
                case 7:
                    data = "productquantity";
                    isQuantityChanged = true;
                    break;
                case 8:
                    data = "productunit";
                    isUnitChanged = true;
                    break;
                case 9:
                    data = "productprice";
                    break;
                case 10:
                    data = "producttaxprice";
                    isPriceChanged = true;
                    break;
                case 11:
                    data = "productdiscount";
                    break;
                case 13:
                    data = "producttax";
                    isTaxChanged = true;
                    break;
            }

            // Positions 2 to 6 are free text fields. Anything above 6 affects the price or the
            // quantity rules and needs a recalculation.
            if (e.ColumnIndex > 6)
            {
                if (isUnitChanged)
                {
                    itemRow[data] = this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    // The quantity is forced to 1 and made read-only in two cases: the unit is
                    // "-", or the row has a productfactorynum that is not empty and not "[]". A
                    // value of "[]" counts as no factory number, so a plain "[]" leaves the
                    // quantity editable.
                    if (this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "-" || (itemRow["productfactorynum"].ToString() != "" && itemRow["productfactorynum"].ToString() != "[]"))
                    {
                        itemRow["productquantity"] = (double)1;
                        this.itemsView.Rows[e.RowIndex].Cells["quantity"].Value = (double)1;
                        this.itemsView.Rows[e.RowIndex].Cells["quantity"].ReadOnly = true;
                        // The row is recalculated before the totals because
                        // Document.calculatePrices reads the whole table. The three total boxes
                        // are filled through ref.
                        calculatePricesInDataSet(itemRow, isPriceChanged);
                        Document.calculatePrices(itemsDataSet.Tables["proformaitems"], this.currencyBox.SelectedValue.ToString() == "HUF", this.payMethodBox.SelectedIndex != 0, ref this.priceBox, ref this.taxBox, ref this.totalPriceBox);
                        // The computed row values are copied back into the grid because the grid
                        // cells and the DataRow are updated separately.
                        this.itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(itemRow["productprice"]);
                        this.itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(itemRow["producttaxprice"]);
                        this.itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(itemRow["productvalue"]);
                        this.itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(itemRow["producttaxvalue"]);
                        this.itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(itemRow["productsubtotal"]);
                    }
                    else
                    {
                        this.itemsView.Rows[e.RowIndex].Cells["quantity"].ReadOnly = false;
                    }
                    ((NumericCell)this.itemsView.Rows[e.RowIndex].Cells["quantity"]).Formatter = UnitFormatters.Get(itemRow["productunit"].ToString());
                }
                else
                {
                    // Snapshot taken for rollback: the previous value of the edited field (a
                    // price, discount, quantity or tax percentage, whatever the column maps to),
                    // the quantity cell's current Maximum, the stored quantity, and the tax name.
                    double d_tmpprice = Convert.ToDouble(itemRow[data]);
                    double d_tmpmax = ((NumericCell)this.itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;
                    double d_tmpquant = Convert.ToDouble(itemRow["productquantity"]);
                    string d_tmpname = itemRow["producttaxname"].ToString();

                    if (isTaxChanged)
                    {
                        // For the tax column, the cell value is a tax name. The row stores that
                        // tax's Percentage in producttax and the cell's displayed text in
                        // producttaxname.
                        itemRow[data] = this.taxes.Find(t => t.Name == this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()).Percentage;
                        itemRow["producttaxname"] = this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();
                    }
                    else
                    {
                        itemRow[data] = this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }

                    // A false result from calculatePricesInDataSet makes this branch restore the
                    // field and the cell and recalculate with the old value. The warning says the
                    // edited item exceeded the maximum.
                    if (!calculatePricesInDataSet(itemRow, isPriceChanged))
                    {
                        itemRow[data] = d_tmpprice;

                        if (isTaxChanged)
                        {
                            // The tax cell holds a name, so the cell gets the old name back, while
                            // itemRow[data] has already received the old percentage.
                            this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = d_tmpname;
                            itemRow["producttaxname"] = d_tmpname;
                        }
                        else
                        {
                            this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = d_tmpprice;
                        }

                        // A second recalculation with the restored value is needed because the
                        // failed one may already have written computed columns into the row.
                        calculatePricesInDataSet(itemRow, isPriceChanged);

                        MessageBox.Show("A szerkesztett tétel értéke meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // When the quantity itself was not edited, its bounds are recomputed so that
                    // quantity times unit subtotal stays within 999999999999. Example: a subtotal
                    // of 5000 for quantity 2 gives a unit value of 2500, so Maximum becomes
                    // floor(999999999999 / 2500) = 399999999 and Minimum becomes -399999999.
                    // Math.Abs keeps the bound positive for negative subtotals.
                    if (!isQuantityChanged)
                    {
                        ((NumericCell)this.itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999 / (Convert.ToDouble(itemRow["productsubtotal"]) / Convert.ToDouble(itemRow["productquantity"]))));
                        ((NumericCell)this.itemsView.Rows[e.RowIndex].Cells["quantity"]).Minimum = -1 * ((NumericCell)this.itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;
                        // If the grid's quantity no longer equals the stored quantity, the grid
                        // value is taken over and the row is recalculated again.
                        if (Convert.ToDouble(this.itemsView.Rows[e.RowIndex].Cells["quantity"].Value) != Convert.ToDouble(itemRow["productquantity"]))
                        {
                            itemRow["productquantity"] = Convert.ToDouble(this.itemsView.Rows[e.RowIndex].Cells["quantity"].Value);
                            calculatePricesInDataSet(itemRow, isPriceChanged);
                        }
                    }

                    // Document.calculatePrices returns false when the document total is over the
                    // limit. In that case the edited field, the tax name and, when the quantity
                    // was not edited, the quantity and its Maximum are restored. The row and the
                    // totals are then recalculated, and a warning says the pro forma total
                    // exceeded the maximum.
                    if (!Document.calculatePrices(itemsDataSet.Tables["proformaitems"], this.currencyBox.SelectedValue.ToString() == "HUF", this.payMethodBox.SelectedIndex != 0, ref this.priceBox, ref this.taxBox, ref this.totalPriceBox))
                    {
                        itemRow[data] = d_tmpprice;

                        if (isTaxChanged)
                        {
                            this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = d_tmpname;
                            itemRow["producttaxname"] = d_tmpname;
                        }
                        else
                        {
                            this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = d_tmpprice;
                        }

                        if (!isQuantityChanged)
                        {
                            ((NumericCell)this.itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = d_tmpmax;
                            itemRow["productquantity"] = d_tmpquant;
                            this.itemsView.Rows[e.RowIndex].Cells["quantity"].Value = d_tmpquant;
                        }

                        calculatePricesInDataSet(itemRow, isPriceChanged);
                        Document.calculatePrices(itemsDataSet.Tables["proformaitems"], this.currencyBox.SelectedValue.ToString() == "HUF", this.payMethodBox.SelectedIndex != 0, ref this.priceBox, ref this.taxBox, ref this.totalPriceBox);

                        MessageBox.Show("A díjbekérő végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Whether the path was normal or a rollback, the computed cells are refreshed
                    // from the DataRow, so the grid matches what was finally stored.
                    this.itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(itemRow["productprice"]);
                    this.itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(itemRow["producttaxprice"]);
                    this.itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(itemRow["productvalue"]);
                    this.itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(itemRow["producttaxvalue"]);
                    this.itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(itemRow["productsubtotal"]);
                }
            }
            else
            {
                // A null value means the user cleared a text cell.
                if (this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    itemRow[data] = this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                }
                else
                {
                    // ha kitöröltük a termék nevét, visszatesszük
                    if (data == "productname")
                    {
                        // The product name may not be empty: clearing it puts the stored name back
                        // into the cell. Any other text field is stored as an empty string.
                        this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = itemRow[data];
                    }
                    else
                    {
                        itemRow[data] = String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Every value change in the grid re-sorts the items when sortItems is set.
        /// </summary>
        private void itemsView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            sortDGV();
        }

        private void sortDGV()
        {
            // Sorting is queued with BeginInvoke so it runs after the current cell event has
            // finished, not while the grid is still committing the edit.
            if (this.sortItems)
            {
                this.BeginInvoke(new MethodInvoker(executeSortDGV));
            }
        }

        private void executeSortDGV()
        {
            // Sorting with an IComparer needs an unbound DataGridView, because
            // DataGridView.Sort(IComparer) throws when a DataSource is set. Row order comes only
            // from itemsRowComparer.
            this.itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));
        }

        private void itemsView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header row; header clicks and locked documents do not
            // start an edit.
            if (!this.locked && e.RowIndex > -1)
            {
                this.itemsView.CurrentCell = this.itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                this.itemsView.BeginEdit(true);
            }
        }

        private void itemsView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!this.locked)
            {
                // A double-click on empty grid space (hit test type None) adds the selected
                // product as a new item; a double-click on a cell is handled by CellDoubleClick
                // instead.
                if (this.itemsView.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                {
                    addSelectedProduct();
                }
            }
        }

        private void itemsView_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.itemsView.SelectedRows.Count > 0 && e.KeyCode == Keys.Return)
            {
                // Suppressing the key press keeps the grid from moving to the next row on Enter.
                // Enter opens modifyItem with the selected row's pid and entryid, both parsed as
                // integers.
                e.SuppressKeyPress = true;
                e.Handled = true;
                modifyItem(int.Parse(this.itemsView.SelectedRows[0].Cells["pid"].Value.ToString()), int.Parse(this.itemsView.SelectedRows[0].Cells["entryid"].Value.ToString()));
            }
        }
        
        private void saveBtn_ButtonClick(object sender, EventArgs e)
        {
            // The bool result of save is not used here, because save and saveProForma already show
            // their own messages or close the form.
            this.save();
        }
        private void lockBtn_Click(object sender, EventArgs e)
        {
            lockProForma();
        }
        #endregion

        #region "Metódusok"
        /// <summary>
        /// Checks the partner, then requires name, city, address and country, then saves. The same
        /// checks are repeated in lockProForma, so a change to the required fields must be made in
        /// both places.
        /// </summary>
        private bool save()
        {
            if (!this.validatePartner())
            {
                MessageBox.Show("A partner adatai közül egy vagy több hibás.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (this.nameBox.TextLength == 0 || this.cityBox.TextLength == 0 || this.addressBox.TextLength == 0 || this.countryBox.Text == String.Empty)
            {
                MessageBox.Show("A partner adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return this.saveProForma();
        }
        /// <summary>
        /// Díjbekérő menté adatbázisba és lezárja ha ez van megadva.
        /// </summary>
        /// <returns>Sikeres volt-e a mentés</returns>
        private bool saveProForma()
        {
            // writeProFormaToDataSet may fail to get a number for a locked document. When that
            // happens it closes the form and leaves proformanum as DBNull, and this check then
            // stops the database write.
            this.writeProFormaToDataSet();
            if (this.locked && this.proformaDataSet.Tables["proformas"].Rows[0]["proformanum"] == DBNull.Value)
            {
                return false;
            }
            // The number is passed without the configured prefix, together with the lock flag. A
            // result of 0 or more is the header id, -2 and -1 are failure codes, and any other
            // negative value just returns false at the end.
            int result = DB.Interface.writeProForma(this.proformaDataSet, Document.numWithoutPrefix(this.proformaDataSet.Tables["proformas"].Rows[0]["proformanum"].ToString(), Settings.Proforma.Prefix), this.locked);
            if (result > -1)
            {
                // A new document receives its id from the write result; in edit mode the header
                // row already has an id.
                if (!editMode)
                {
                    this.proformaDataSet.Tables["proformas"].Rows[0]["id"] = result;
                }
                // adatrögzítés
                foreach (DataRow row in this.itemsDataSet.Tables["proformaitems"].Rows)
                {
                    // Fields of a Deleted DataRow cannot be read or written without an exception.
                    // These rows stay in the table, so writeProFormaItems still receives them.
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    if (this.editMode)
                    {
                        row["proformaid"] = this.proformaDataSet.Tables["proformas"].Rows[0]["id"];
                    }
                    else
                    {
                        row["proformaid"] = result;
                    }
                }
                // If writing the items fails after the header was written, forceclose is set and
                // the form is closed, and the method returns false.
                if (DB.Interface.writeProFormaItems(this.itemsDataSet) < 0)
                {
                    this.forceclose = true;
                    this.Close();
                    return false;
                }
                // After a successful save the form is marked clean and switches to edit mode, so
                // later saves reuse the id stored in the header row.
                this.setUnDirty();
                this.editMode = true;
                if (this.locked)
                {
                    this.setEditable(false);

                    // For a locked document the date picker is reloaded from the stored
                    // proformadate and the subtitle shows the number and the status.
                    this.proformaDatePicker.Value = DateTime.Parse(proformaDataSet.Tables["proformas"].Rows[0]["proformadate"].ToString());
                    this.formSubTitle.Text = proformaDataSet.Tables["proformas"].Rows[0]["proformanum"].ToString() + " - " + statusBox.Text;
                }
                else
                {
                    this.formSubTitle.Text = "Piszkozat díjbekérő";
                }
                return true;
            }
            else if (result == -2)
            {
                // Result -2 clears locked without a message from this method; -1 also shows a
                // locking error.
                this.locked = false;
                return false;
            }
            else if (result == -1)
            {
                MessageBox.Show("Hiba a díjbekérő lezárása során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.locked = false;
                return false;
            }
            return false;
        }
        /// <summary>
        /// A dokumentum lezárása és mentése
        /// </summary>
        private void lockProForma()
        {
            // The database lock check runs only when a header row exists. If another session has
            // already locked this document, the form warns and closes.
            if (this.proformaDataSet.Tables.Count > 0 && this.proformaDataSet.Tables["proformas"].Rows.Count > 0 && DB.Interface.isDocumentLocked(DocumentType.Proforma, Convert.ToInt32(this.proformaDataSet.Tables["proformas"].Rows[0]["id"])))
            {
                MessageBox.Show("Ezt a bizonylatot időközben már lezárták!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            // Demo mode and an expired serial both block locking before any data is checked.
            if (Settings.DemoMode)
            {
                MessageBox.Show("Demó módban nem lehetséges a díjbekérő lezárása.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!Settings.DemoMode && Settings.Serial.Status == SerialStatus.Expired)
            {
                MessageBox.Show("A termékkulcs lejárt, ezért bizonylatokat nem lehet lezárni. Kérjük igényeljen új temékulcsot, és aktiválja a programot a Beállítások ablak Licenc panelén.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }          
            // If the business name, city or address is missing, OK opens the settings dialog on
            // page 2 and locking continues after it closes, whether or not the data was filled in;
            // Cancel aborts.
            if (Settings.Business.Name == String.Empty || Settings.Business.City == String.Empty || Settings.Business.Address == String.Empty)
            {
                if (MessageBox.Show("Hiányosak a cégadatok. Kérjük adja meg a hiányzó adatokat a beállítások menüben.", "Hiányzó adatok", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    optionsForm f = new optionsForm(2);
                    f.ShowDialog(this);
                    f.BringToFront();
                    f.Activate();
                    f.Dispose();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    return;
                }
            }
            // The partner checks match save(). In addition, a payment method and at least one
            // non-deleted item are required before a number is assigned.
            if (!this.validatePartner())
            {
                MessageBox.Show("A partner adatai közül egy vagy több hibás.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.nameBox.TextLength == 0 || this.cityBox.TextLength == 0 || this.addressBox.TextLength == 0 || this.countryBox.Text == String.Empty)
            {
                MessageBox.Show("A partner adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.payMethodBox.SelectedIndex == -1)
            {
                MessageBox.Show("Nincs fizetési mód megadva.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Select() skips rows marked deleted.
            if (this.itemsDataSet.Tables["proformaitems"].Select().Length < 1)
            {
                MessageBox.Show("A díjbekérőn nem szerepelnek tételek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // locked must be true before saving, because writeProFormaToDataSet assigns the
            // sequence number only for locked documents. It is reset if saving fails.
            this.locked = true;
            // saveProForma already clears locked on results -1 and -2. This reset also covers its
            // other false paths, such as a missing number or a failed item write.
            if (!this.saveProForma())
            {
                this.locked = false;
            }
        }
        /// <summary>
        /// Beleteszi a formon lévő adatokat a házi adatkészletbe.
        /// </summary>
        private void writeProFormaToDataSet()
        {
            // The header table schema is created on first use. The "proformas" table holds a
            // single row, which is reused on every call.
            if (this.proformaDataSet.Tables.Count == 0)
            {
                Document.SetProFormaDataSetTableAndColumns(this.proformaDataSet);
            }
            DataRow row;
            if (this.proformaDataSet.Tables["proformas"].Rows.Count > 0)
            {
                row = this.proformaDataSet.Tables["proformas"].Rows[0];
            }
            else
            {
                row = this.proformaDataSet.Tables["proformas"].Rows.Add();
            }

            // dokumentum beleírása házi adatkészletbe
            row["userid"] = Settings.User.ID;
            if (this.payDatePicker.Checked)
            {
                // Dates are stored as text in "yyyy-MM-dd HH:mm:ss" form. An unchecked pay date
                // picker stores DBNull.
                row["paydate"] = this.payDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                row["paydate"] = DBNull.Value;
            }
            row["proformadate"] = this.proformaDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            // With no payment method selected, paymethod keeps whatever value the row already had.
            if (this.payMethodBox.SelectedIndex > -1)
            {
                row["paymethod"] = this.payMethodBox.SelectedIndex;
            }
            row["locked"] = this.locked ? 1 : 0;
            // The net, tax and gross totals are taken from the text of the boxes that
            // Document.calculatePrices fills, not recomputed here.
            row["price"] = this.priceBox.Text;
            row["taxvalue"] = this.taxBox.Text;
            row["totalprice"] = this.totalPriceBox.Text;
            row["currency"] = this.currencyBox.SelectedValue;
            if (this.isForeign)
            {
                row["currencyType"] = 1;
            }
            else
            {
                row["currencyType"] = 0;
            }
            row["bilanguage"] = this.bilanguageBox.Checked ? 1 : 0;
            // The exchange rate comes from the currencies table row whose iso matches the selected
            // currency; at least one such row must exist.
            row["currencyValue"] = Convert.ToDouble(this.currenciesDataSet.Tables["currencies"].Select("iso = '" + this.currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            row["comment"] = this.commentBox.Text;
            row["footinfo"] = Settings.Proforma.Footinfo;
            if (this.locked)
            {
                // A number is assigned only when locking and only once. Its year comes from the
                // document date, not the current date. An empty result force-closes the form, and
                // the early return leaves the rest of the row unwritten.
                if (row["proformanum"] == DBNull.Value)
                {
                    // ha zárolni akarjuk de nincs sorszám hozzárendelve
                    string tmpnum = Document.getNextProFormaNum(proformaDatePicker.Value.Year.ToString());
                    if (tmpnum == String.Empty)
                    {
                        this.forceclose = true;
                        this.Close();
                        return;
                    }
                    row["proformanum"] = tmpnum;
                }
            }
            row["ordernum"] = this.ordernumBox.Text;
            row["status"] = this.statusBox.SelectedIndex;
            // Every call resets printcount to 0. print() avoids this by writing the header through
            // DB.Interface directly, without calling this method.
            row["printcount"] = 0;

            // partnerek adatai
            if (this.codeBox.TextLength > 0)
            {
                // Leading zeros are removed from the partner code, so "000123" becomes "123". An
                // empty code leaves partnerid unchanged.
                row["partnerid"] = this.codeBox.Text.TrimStart(new char[] { '0' });
            }
            row["partnername"] = this.nameBox.Text;
            row["partnercountry"] = this.countryBox.Text;
            row["partnerarea"] = this.areaBox.Text;
            row["partnercity"] = this.cityBox.Text;
            row["partneraddress"] = this.addressBox.Text;
            // Spaces and hyphens are trimmed only at the ends, so " 12345678-1-42-" becomes
            // "12345678-1-42". A value made only of those characters is stored as DBNull.
            if (this.taxnumBox.Text.Trim(" -".ToCharArray()).Length > 0)
            {
                row["partnertaxnum"] = this.taxnumBox.Text.Trim(" -".ToCharArray());
            }
            else
            {
                row["partnertaxnum"] = DBNull.Value;
            }
            if (this.eutaxnumBox.TextLength > 0)
            {
                row["partnereutaxnum"] = this.eutaxnumBox.Text;
            }
            else
            {
                row["partnereutaxnum"] = DBNull.Value;
            }
            // Buyer bank data is written when the setting is Always, or when it is OnTransfer and
            // payment method index 0 is selected. A first account part is also required; otherwise
            // all four bank fields become DBNull.
            if (Settings.Proforma.BuyerBankAccount == DocumentBankAccountSettings.Always ||
                (Settings.Proforma.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer && this.payMethodBox.SelectedIndex == 0))
            {
                if (ban1Box.Text.Length > 0)
                {
                    switch (Settings.Proforma.BuyerBank)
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
                    // The account number is joined from three parts with hyphens, and an empty
                    // third part becomes eight zeros. Example: "11111111" and "22222222" with an
                    // empty third box give "11111111-22222222-00000000".
                    row["partnerban"] = this.ban1Box.Text + '-' + this.ban2Box.Text + '-' + (ban3Box.Text.Length > 0 ? ban3Box.Text : "00000000");
                    // partneriban is written only when the box has text; with an empty box the
                    // field keeps its previous value in this branch.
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

            // Saját adatok
            row["bname"] = Settings.Business.Name;
            row["bcountry"] = Settings.Business.Country;
            row["barea"] = Settings.Business.Areacode;
            row["bcity"] = Settings.Business.City;
            row["baddress"] = Settings.Business.Address;
            if (Settings.Business.Taxnum.Length > 0)
            {
                row["btaxnum"] = Settings.Business.Taxnum;
            }
            else
            {
                row["btaxnum"] = DBNull.Value;
            }
            if (Settings.Business.Eutaxnum.Length > 0)
            {
                row["beutaxnum"] = Settings.Business.Eutaxnum;
            }
            else
            {
                row["beutaxnum"] = DBNull.Value;
            }

            // The seller bank rules mirror the buyer rules above, with the business BAN from the
            // settings taking the place of the first account box.
            if (Settings.Proforma.SellerBankAccount == DocumentBankAccountSettings.Always ||
                (Settings.Proforma.SellerBankAccount == DocumentBankAccountSettings.OnTransfer && this.payMethodBox.SelectedIndex == 0))
            {
                if (Settings.Business.BAN.Length > 0)
                {
                    switch (Settings.Proforma.SellerBank)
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

            // Each optional seller field is written only when the pro forma settings enable it and
            // the business value is not empty; otherwise it becomes DBNull.
            if (Settings.Proforma.SellerPhone && Settings.Business.Phone.Length > 0)
            {
                row["bphone"] = Settings.Business.Phone;
            }
            else
            {
                row["bphone"] = DBNull.Value;
            }
            if (Settings.Proforma.SellerFax && Settings.Business.Fax.Length > 0)
            {
                row["bfax"] = Settings.Business.Fax;
            }
            else
            {
                row["bfax"] = DBNull.Value;
            }
            if (Settings.Proforma.SellerEmail && Settings.Business.Email.Length > 0)
            {
                row["bemail"] = Settings.Business.Email;
            }
            else
            {
                row["bemail"] = DBNull.Value;
            }
            if (Settings.Proforma.SellerPermnum && Settings.Business.Permnum.Length > 0)
            {
                row["bpermnum"] = Settings.Business.Permnum;
            }
            else
            {
                row["bpermnum"] = DBNull.Value;
            }
            if (Settings.Proforma.SellerTaxnum2 && Settings.Business.Taxnum2.Length > 0)
            {
                row["btaxnum2"] = Settings.Business.Taxnum2;
            }
            else
            {
                row["btaxnum2"] = DBNull.Value;
            }
        }
        /// <summary>
        /// Nyomtatás.
        /// </summary>
        private void print()
        {
            // Only a locked document can be printed.
            if (!locked)
            {
                MessageBox.Show("Nyomtatni csak lezárt díjbekérőt lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool printerok = false;
            // The configured printer name must exactly match an installed printer. If it does not,
            // the user can open the settings dialog on page 3, and printing stops either way, so
            // the user has to start it again.
            foreach (string printername in PrinterSettings.InstalledPrinters)
            {
                if (printername == Settings.Printer.Name)
                {
                    printerok = true;
                    break;
                }
            }

            if (!printerok)
            {
                if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    optionsForm f = new optionsForm(3);
                    f.ShowDialog(this);
                    f.BringToFront();
                    f.Activate();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                return;
            }
            int numberOfCopies = Settings.Proforma.Copies;
            // A document that was already printed asks for the number of copies, and anything
            // other than Yes cancels. The first print uses Settings.Proforma.Copies.
            if (int.Parse(proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString()) > 0)
            {
                PrintCopiesDialog pcdialog = new PrintCopiesDialog();
                if (pcdialog.ShowDialog(this) == DialogResult.Yes)
                {
                    numberOfCopies = pcdialog.copies;
                }
                else
                {
                    return;
                }
            }

            // For each copy, printcount is raised and written to the database before printing. If
            // printing throws, the count is lowered and written again. If the write fails, the
            // copy is skipped and the in-memory count is lowered. Example: a stored count of 1 and
            // 2 successful copies end at 3, and the label shows 3.
            for (int j = 0; j < numberOfCopies; j++)
            {
                proformaDataSet.Tables["proformas"].Rows[0]["printcount"] = int.Parse(proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString()) + 1;
                if (DB.Interface.writeProForma(proformaDataSet, String.Empty, false) > -1)
                {                    
                    oldProformaPrinter proformaprinter = new oldProformaPrinter(proformaDataSet, itemsDataSet, Settings.Business, Settings.Printer, Settings.Proforma);
                    try
                    {
                        proformaprinter.Print();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        proformaDataSet.Tables["proformas"].Rows[0]["printcount"] = int.Parse(proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString()) - 1;
                        DB.Interface.writeProForma(proformaDataSet, String.Empty, false);
                    }
                }
                else
                {
                    MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    proformaDataSet.Tables["proformas"].Rows[0]["printcount"] = int.Parse(proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString()) - 1;
                }
                // The label is refreshed after every copy, so it shows the count reached even if a
                // later copy fails.
                if (proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString() == "0")
                {
                    this.printCountLbl.Text = "Nyomtatva: nem";
                }
                else
                {
                    this.printCountLbl.Text = "Nyomtatva: " + proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString() + " példány";
                }
            }
        }
        /// <summary>
        /// Nyomtatási kép.
        /// </summary>
        private void preview()
        {
            // The preview needs the same printer check as print(), but it works for unlocked
            // documents too.
            bool printerok = false;
            foreach (string printername in PrinterSettings.InstalledPrinters)
            {
                if (printername == Settings.Printer.Name)
                {
                    printerok = true;
                    break;
                }
            }
            if (!printerok)
            {
                if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    optionsForm f = new optionsForm(3);
                    f.ShowDialog(this);
                    f.BringToFront();
                    f.Activate();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                return;
            }
            if (!locked)
            {
                // An unlocked document is refreshed from the form first; because locked is false,
                // no number is assigned.
                this.writeProFormaToDataSet();
            }

            // printcount is raised only for the preview, so the printer object sees the same count
            // it would see during print(). It is lowered again afterwards and is never written to
            // the database.
            this.proformaDataSet.Tables["proformas"].Rows[0]["printcount"] = int.Parse(proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString()) + 1;
            oldProformaPrinter proformaprinter = new oldProformaPrinter(proformaDataSet, itemsDataSet, Settings.Business, Settings.Printer, Settings.Proforma);
            CustomPrintPreview pp = new CustomPrintPreview(proformaprinter, false);
            pp.ShowDialog(this);
            this.proformaDataSet.Tables["proformas"].Rows[0]["printcount"] = int.Parse(proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString()) - 1;
        }
        #endregion

        private void printBtn_Click(object sender, EventArgs e)
        {
            // Printing is allowed only for locked documents; print() checks this itself.
            print();
        }

        private void previewBtn_Click(object sender, EventArgs e)
        {
            // The preview can be shown for both locked and unlocked documents.
            preview();
        }    

    }
}
