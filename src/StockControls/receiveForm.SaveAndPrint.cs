/*
 * Handles editing, saving, locking and printing of a goods-receipt document. Grid edits are
 * written into the "receiveitems" table, then row prices are recalculated with
 * calculatePricesInDataSet and document totals with Document.calculatePrices; if a limit is
 * exceeded, the edit is rolled back. Saving copies the form fields into the single "receivedocs"
 * row through writeReceiveDocToDataSet, then writes the document and its items through Interface.
 * When the document is locked, saving also writes serial numbers, raises stock and updates
 * purchase prices. Locking sets the locked flag before saving and clears it if the save fails, and
 * printing persists an increased printcount before each copy.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Szamlazo.PrintEngine;
using static Szamlazo.DB;
using Szamlazo.Properties;
using Ionic.Zip;
using System.Data;
using Szamlazo.StockControls;
using Szamlazo;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;


namespace Szamlazo.StockControls
{
	public partial class receiveForm : ExtendedForm
	{
        /// <summary>
        /// Commits an edited quantity (column 6), net price (column 10) or gross price (column 11)
        /// cell into its data row, then recalculates the row and the document totals. If the row or
        /// the document total goes over the allowed maximum, the old values are put back and a
        /// warning is shown. Both the success path and the rollback path end by copying the row's
        /// derived prices back into the display cells.
        /// </summary>
        private void itemsView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string colName = "";
            // The data row is found through the grid row's entryid value, not by position, and the
            // first match is used.
            DataRow row = itemsDataSet.Tables["receiveitems"].Select("entryid = '"+ ((DataGridView)sender).Rows[e.RowIndex].Cells["entryid"].Value + "'")[0];
            // Maps the edited grid column to the dataset column that receives the new value.
            switch (e.ColumnIndex)
            {
                //Ha a mennyiséghez változás került
                case 6:
                    {
                        colName = "productquantity";
                        break;
                    }
                //Ha a nettó termékárhoz változás került
                case 10:
                    {
                        colName = "productprice";
                        break;
                    }
                //Ha a bruttó termékárhoz változás került
                case 11:
                    {
                        colName = "producttaxprice";
                        break;
                    }
            }
            // The old values are captured before the overwrite, because either of the two overflow
            // checks below may need to restore them.
            double originalValue = Convert.ToDouble(row[colName]);

            // The quantity cell's current Maximum is kept so it can be restored if a price edit is
            // rolled back for pushing the document total over its limit.
            double maxPossibleQuantityBeforeEdit = ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;
            double originalQuantity = Convert.ToDouble(row["productquantity"]);

            // The edited cell value is written as text, and the DataRow converts it to the
            // column's type.
            row[colName] = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            this.setDirty();
            // The second argument is true only when the gross price was edited. A false result
            // means the row itself went over the limit.
            if (!calculatePricesInDataSet(row, e.ColumnIndex == 11))
            {
                // The old value is restored in both the row and the cell, and the row is
                // recalculated so its derived columns match the restored value again.
                row[colName] = originalValue;
                itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = originalValue;
                calculatePricesInDataSet(row, e.ColumnIndex == 11);
                MessageBox.Show("A szerkesztett tétel értéke meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            //Ha a tétel nem a mennyiség, akkor a beszerzési ár alapján kiszámolja az adott mennyiséget, hogy bevitte-e a maximumot
            if(e.ColumnIndex != 6)
            {
                ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999d / (Convert.ToDouble(row["productsubtotal"]) / Convert.ToDouble(row["productquantity"]))));
                ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum;

                //Ha a beszerzési ár változtatása miatt változna a mennyiség, akkor azt alkalmazza
                if (Convert.ToDouble(itemsView.Rows[e.RowIndex].Cells["quantity"].Value) != Convert.ToDouble(row["productquantity"]))
                {
                    // For price edits, the quantity range was just reset to floor(999999999999 /
                    // unit subtotal), mirrored as a negative minimum. For example, a subtotal of
                    // 1,000,000 for quantity 2 gives a unit of 500,000 and a Maximum of 1,999,999.
                    // When the quantity cell's value no longer equals the row's quantity, the row
                    // takes the cell's value and is recalculated.
                    row["productquantity"] = Convert.ToDouble(itemsView.Rows[e.RowIndex].Cells["quantity"].Value);
                    calculatePricesInDataSet(row, e.ColumnIndex == 11);
                }
            }

            //Ha a végösszeg átlépte a maximumot
            if (!Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
            {
                // The document-level check failed. The edited column is restored, and for price
                // edits the quantity Maximum and the quantity are restored too, both in the row
                // and in the grid.
                row[colName] = originalValue;
                itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = originalValue;
                if (e.ColumnIndex != 6)
                {
                    ((NumericCell)itemsView.Rows[e.RowIndex].Cells["quantity"]).Maximum = maxPossibleQuantityBeforeEdit;
                    row["productquantity"] = originalQuantity;
                    itemsView.Rows[e.RowIndex].Cells["quantity"].Value = originalQuantity;
                }
                // The row and the document totals are recalculated after the rollback, so the
                // price, tax and total boxes show the restored sums. The boxes are filled through
                // the ref parameters.
                calculatePricesInDataSet(row, e.ColumnIndex == 11);
                Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
                MessageBox.Show("A számla végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Copies the row's computed prices, values and subtotal into the display cells. This
            // runs whether or not a rollback happened.
            itemsView.Rows[e.RowIndex].Cells["price"].Value = Convert.ToDouble(row["productprice"]);
            itemsView.Rows[e.RowIndex].Cells["taxprice"].Value = Convert.ToDouble(row["producttaxprice"]);
            itemsView.Rows[e.RowIndex].Cells["value"].Value = Convert.ToDouble(row["productvalue"]);
            itemsView.Rows[e.RowIndex].Cells["taxvalue"].Value = Convert.ToDouble(row["producttaxvalue"]);
            itemsView.Rows[e.RowIndex].Cells["subtotal"].Value = Convert.ToDouble(row["productsubtotal"]);
        }

        /// <summary>
        /// Adds the selected product only on an unlocked document, and only when the double-click
        /// lands on empty grid space rather than on a cell or header.
        /// </summary>
        private void itemsView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!locked)
            {
                if (((DataGridView)sender).HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                {
                    addSelectedProduct();
                }
            }
        }
        
        private void saveBtn_ButtonClick(object sender, EventArgs e)
        {
            save();
        }

        /// <summary>
        /// Shows the wait cursor for the duration of lockReceiveDoc, which may save and talk to the
        /// database.
        /// </summary>
        private void lockBtn_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            lockReceiveDoc();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Checks the partner before a draft save. Partner validation runs first, then the required
        /// name, city, address and country fields. Returns the result of saveReceiveDoc.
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
            return saveReceiveDoc();
        }

        /// <summary>
        /// Persists the document. For a locked document, it first gathers stock and serial data
        /// from the item rows and stops before writing if any serial number is repeated. It then
        /// writes the document row, the items and, when locked, the serial numbers, the stock
        /// increase and the purchase prices. It returns true only after all of these writes
        /// succeed. Any failed Interface write sets forceclose and closes the form.
        /// </summary>
        private bool saveReceiveDoc()
        {
            // quantityDict sums quantities per product id for stock-tracked items.
            // newPurchasePrices keeps one net price per product id.
            Dictionary<int, double> quantityDict = new Dictionary<int, double>();
            Dictionary<int, double> newPurchasePrices = new Dictionary<int, double>();

            // Interface.readFactoryNums fills this with a "factorynums" table. That table serves
            // as the duplicate lookup, and new serial rows are added to it for writeFactoryNums.
            DataSet factoryNumDataSet = new DataSet();

            if (locked)
            {
                for (int i = 0; i < itemsDataSet.Tables["receiveitems"].Rows.Count; i++)
                {
                    // Deleted rows are skipped, because reading fields of a deleted DataRow
                    // throws.
                    if (itemsDataSet.Tables["receiveitems"].Rows[i].RowState == DataRowState.Deleted)
                        continue;
                    // Only the first row of each product sets its purchase price; later rows of
                    // the same product are ignored here.
                    if(!newPurchasePrices.ContainsKey(Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productid"])))
                        newPurchasePrices.Add(Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productid"]), Convert.ToDouble(itemsDataSet.Tables["receiveitems"].Rows[i]["productprice"]));

                    // Only rows with productstocktype above zero add to the stock increase. For
                    // example, rows for product 5 with quantities 3 and 2 give quantityDict[5] =
                    // 5.
                    if (Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productstocktype"]) > 0)
                    {
                        if (quantityDict.ContainsKey(Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productid"])))
                            quantityDict[Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productid"])] += Convert.ToDouble(itemsDataSet.Tables["receiveitems"].Rows[i]["productquantity"]);
                        else
                            quantityDict.Add(Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productid"]), Convert.ToDouble(itemsDataSet.Tables["receiveitems"].Rows[i]["productquantity"]));
                    }
                }
                if (quantityDict.Count > 0)
                {
                    // Serial numbers are read only for the products whose stock will change. If
                    // the read fails, the form is closed without saving.
                    if (!Interface.readFactoryNums(factoryNumDataSet, quantityDict.Keys.ToArray()))
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }
                    for(int i=0; i < itemsDataSet.Tables["receiveitems"].Rows.Count;i++)
                    {
                        if (itemsDataSet.Tables["receiveitems"].Rows[i].RowState == DataRowState.Deleted)
                            continue;
                        // A nonzero productfactorynums means the row carries serial numbers. They
                        // are stored in productfactorynum as a JSON string array.
                        if(Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productfactorynums"])!=0)
                        {

                            string[] factoryNums = JsonConvert.DeserializeObject<string[]>(itemsDataSet.Tables["receiveitems"].Rows[i]["productfactorynum"].ToString());
                            int productId = Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productid"]);
                            
                            foreach (string factoryNum in factoryNums)
                            {
                                if (factoryNum != "")
                                {
                                    // Single quotes are doubled, as DataTable filter string
                                    // literals require. Because newly added rows sit in the same
                                    // table, this catches a serial already in the database and
                                    // also one repeated within this document. For example, "A1"
                                    // given twice for product 7 fails on the second occurrence.
                                    if(factoryNumDataSet.Tables["factorynums"].Select("productid = "+ productId+ " AND factorynum ='"+ factoryNum.Replace("'", "''")+ "'").Length==0)
                                    {
                                        DataRow newRow = factoryNumDataSet.Tables["factorynums"].NewRow();
                                        newRow["productid"] = productId;
                                        newRow["factorynum"] = factoryNum;
                                        factoryNumDataSet.Tables["factorynums"].Rows.Add(newRow);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Többször szerepel ugyanahhoz a termékhez ugyanaz a gyári szám, vagy az adatbázisban már van ilyen gyári számú termék.", "Hibás adatok", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        // Returns before anything is written. lockReceiveDoc then
                                        // clears the locked flag again.
                                        return false;
                                    }
                                        
                                }
                                else
                                {
                                    // Empty serial entries are added without the duplicate lookup,
                                    // so several blank entries for one product are accepted.
                                    DataRow newRow = factoryNumDataSet.Tables["factorynums"].NewRow();
                                    newRow["productid"] = productId;
                                    newRow["factorynum"] = factoryNum;
                                    factoryNumDataSet.Tables["factorynums"].Rows.Add(newRow);
                                }
                            }
                            
                        }

                    }
                }
            }
            // The document number is taken here, on the first locked save. If no number could be
            // obtained, writeReceiveDocToDataSet has already closed the form and receivedocnum
            // stays DBNull, which the next check catches.
            writeReceiveDocToDataSet();
            if (locked && receivedocDataSet.Tables["receivedocs"].Rows[0]["receivedocnum"] == System.DBNull.Value)
            {
                return false;
            }
            // The configured prefix is stripped from the document number before it is passed. The
            // returned value is the document id, and a negative value means the write failed.
            int receivedocId = Interface.writeReceiveDoc(receivedocDataSet, Document.numWithoutPrefix(receivedocDataSet.Tables["receivedocs"].Rows[0]["receivedocnum"].ToString(), Settings.ReceiveDoc.Prefix), locked);
            if (receivedocId < 0)
            {
                forceclose = true;
                Close();
                return false;
            }
            else if (receivedocId > -1)
            {
                // A new document receives the id returned by the write. In edit mode the row
                // already holds its id.
                if (!editMode)
                {
                    receivedocDataSet.Tables["receivedocs"].Rows[0]["id"] = receivedocId;
                }
   
                // Every non-deleted item row is pointed at this document before the items are
                // written.
                foreach (DataRow row in itemsDataSet.Tables["receiveitems"].Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        if (editMode)
                        {
                            row["receivedocid"] = receivedocDataSet.Tables["receivedocs"].Rows[0]["id"];
                        }
                        else
                        {
                            row["receivedocid"] = receivedocId;
                        }
                    }
                }

                if (Interface.writeReceiveItems(itemsDataSet) < 0)
                {
                    forceclose = true;
                    Close();
                    return false;
                }

                // Stock-related writes happen only on lock. Serial numbers and the stock increase
                // are skipped when no stock-tracked item is present. The result of the purchase
                // price update is not checked.
                if (locked)
                {
                    if (quantityDict.Count > 0)
                    {
                        if (Interface.writeFactoryNums(factoryNumDataSet) < 0)
                        {
                            forceclose = true;
                            Close();
                            return false;
                        }
                        if (!Interface.increaseStock(quantityDict))
                        {
                            forceclose = true;
                            Close();
                            return false;
                        }
                    }
                    Interface.updatePurchasePrices(newPurchasePrices);
                }
                // Marking the form clean and switching to editMode makes later saves update this
                // document rather than create another one.
                this.setUnDirty();
                editMode = true;
              
                if (locked)
                {
                    // A locked document becomes read-only and shows the stored receive date and
                    // document number.
                    setEditable(false);
                    receiveDatePicker.Value = Convert.ToDateTime(receivedocDataSet.Tables["receivedocs"].Rows[0]["receivedate"]);
                    formSubTitle.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["receivedocnum"].ToString();
                }
                else
                {
                    formSubTitle.Text = "Piszkozat bevételezési bizonylat";
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Locks the current document after a chain of checks; any check that fails returns with
        /// nothing changed. The chain covers: whether the document was already locked in the
        /// database meanwhile (in which case the form closes), demo mode, an expired product key,
        /// missing own business data, required and valid supplier fields, and at least one item.
        /// </summary>
        private void lockReceiveDoc()
        {
            //Ha a bizonylat id-ja létezik (vagyis nem új számla)
            if (receivedocDataSet.Tables.Count > 0 && receivedocDataSet.Tables["receivedocs"].Rows.Count > 0 && Interface.isDocumentLocked(DocumentType.ReceiveDoc, Convert.ToInt32(receivedocDataSet.Tables["receivedocs"].Rows[0]["id"])))
            {
                MessageBox.Show("Ezt a bizonylatot időközben már lezárták!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            if (Settings.DemoMode)
            {
                MessageBox.Show("Demó módban nem lehetséges a bizonylat lezárása.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!Settings.DemoMode && Settings.Serial.Status == SerialStatus.Expired)
            {
                MessageBox.Show("A termékkulcs lejárt, ezért bizonylatokat nem lehet lezárni. Kérjük igényeljen új termékkulcsot, és aktiválja a programot a Beállítások ablak Licenc panelén.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (Settings.Business.Name == "" || Settings.Business.City == "" || Settings.Business.Address == "")
            {
                // Choosing OK opens the options form on page 2. After it closes, locking continues
                // even if the business data is still incomplete. Cancel stops the lock.
                if (MessageBox.Show("Hiányosak a cégadatok. Kérjük adja meg a hiányzó adatokat a beállítások menüben.", "Hiányzó adatok", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    optionsForm opt = new optionsForm(2);
                    opt.ShowDialog(this);
                    opt.BringToFront();
                    opt.Activate();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    return;
                }
            }

            if (nameBox.TextLength == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0 || countryBox.Text == "")
            {
                MessageBox.Show("A szállító adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!validatePartner())
            {
                MessageBox.Show("A szállító adatai közül egy vagy több hibás.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Select() without a filter returns only current rows, so deleted items are not
            // counted.
            if (itemsDataSet.Tables["receiveitems"].Select().Length == 0)
            {
                MessageBox.Show("Nincsenek tételek megadva.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // The flag is set before saving because saveReceiveDoc and writeReceiveDocToDataSet
            // branch on it, for example to assign a document number. It is cleared if the save
            // fails.
            locked = true;
            if (!saveReceiveDoc())
            {
                locked = false;
            }

        }

        /// <summary>
        /// Copies every form field and the relevant business settings into the single "receivedocs"
        /// row. The table and its columns are created on first use, and the row is added if it is
        /// missing. Dates are stored as "yyyy-MM-dd HH:mm:ss" text, and the totals are taken as
        /// text from the total boxes.
        /// </summary>
        private void writeReceiveDocToDataSet()
        {
            if (receivedocDataSet.Tables.Count == 0)
            {
                Document.SetReceivedocDataSetTableAndColumns(receivedocDataSet);
            }
            DataRow row;

            if (receivedocDataSet.Tables["receivedocs"].Rows.Count > 0)
            {
                row = receivedocDataSet.Tables["receivedocs"].Rows[0];
            }
            else
            {
                row = receivedocDataSet.Tables["receivedocs"].Rows.Add();
            }

            row["userid"] = Settings.User.ID;
            row["completedate"] = completeDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            row["receivedate"] = receiveDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            // paymethod is written only when a payment method is selected; otherwise the row keeps
            // its earlier value.
            if(payMethodBox.SelectedIndex > -1)
                row["paymethod"] = payMethodBox.SelectedIndex;
            
            row["locked"] = locked ? 1 : 0;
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
            row["bilanguage"] = bilanguageBox.Checked ? 1 : 0;

            // The exchange rate is the value of the first "currencies" row whose iso matches the
            // selected currency.
            row["currencyValue"] = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            row["comment"] = commentBox.Text;
    
            row["footinfo"] = Settings.ReceiveDoc.Footinfo;
            // printcount is set to 0 on every call. preview calls this only for unlocked
            // documents, and print does not call it.
            row["printcount"] = 0;
            row["invoicenum"] = invoiceNumBox.Text;
            // A number is assigned only when locking a document that has none yet, using the
            // receive date's year. An empty result closes the form and returns, leaving
            // receivedocnum DBNull for saveReceiveDoc to detect.
            if (locked && row["receivedocnum"] == System.DBNull.Value)
            {
                string receivedocnum = Document.getNextReceiveDocNum(receiveDatePicker.Value.Year.ToString());
                if (receivedocnum == "")
                {
                    forceclose = true;
                    Close();
                    return;
                }
                row["receivedocnum"] = receivedocnum;
            }

            //Szállító adatai
            if (codeBox.TextLength > 0)
            {
                // Leading zeros are dropped from the partner code, so "000123" is stored as "123".
                row["partnerid"] = (codeBox.Text).TrimStart('0');
            }
            row["partnername"] = nameBox.Text;
            row["partnercountry"] = countryBox.Text;
            row["partnerarea"] = areaBox.Text;
            row["partnercity"] = cityBox.Text;
            row["partneraddress"] = addressBox.Text;
            // The emptiness test trims '0' and '-', so a value made only of zeros and hyphens is
            // stored as DBNull. Otherwise the stored value has spaces and hyphens trimmed from
            // both ends.
            if (taxnumBox.Text.Trim("0-".ToCharArray()).Length > 0)
            {
                row["partnertaxnum"] = taxnumBox.Text.Trim(" -".ToCharArray());
            }
            else
            {
                row["partnertaxnum"] = DBNull.Value;
            }
            if(eutaxnumBox.TextLength > 0)
            {
                row["partnereutaxnum"] = eutaxnumBox.Text;
            }
            else
            {
                row["partnereutaxnum"] = DBNull.Value;
            }
            //Szállító bankszámlájának beállítása
            if (Settings.ReceiveDoc.BuyerBankAccount == DocumentBankAccountSettings.Always || (Settings.ReceiveDoc.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer && payMethodBox.SelectedIndex == 0))
            {
                // Supplier bank details are stored when the setting is Always, or OnTransfer with
                // the first payment method selected, and the first account group is filled in.
                if (ban1Box.Text.Length > 0)
                {
                    //Szállító bankjának beállítása
                    switch (Settings.ReceiveDoc.BuyerBank)
                    {
                        // The bank setting decides whether the bank name, the SWIFT code, both or
                        // neither are stored.
                        case DocumentBankSettings.Name:
                            {
                                row["partnerbank"] = bankBox.Text;
                                row["partnerswift"] = DBNull.Value;
                                break;
                            }
                        case DocumentBankSettings.SWIFT:
                            {
                                row["partnerbank"] = DBNull.Value;
                                row["partnerswift"] = swiftBox.Text;
                                break;
                            }
                        case DocumentBankSettings.NameAndSWIFT:
                            {
                                row["partnerbank"] = bankBox.Text;
                                row["partnerswift"] = swiftBox.Text;
                                break;
                            }
                        case DocumentBankSettings.None:
                            {
                                row["partnerbank"] = DBNull.Value;
                                row["partnerswift"] = DBNull.Value;
                                break;
                            }
                        default:
                            {
                                row["partnerbank"] = DBNull.Value;
                                row["partnerswift"] = DBNull.Value;
                                break;
                            }
                    }
                    // The account number joins the three groups with hyphens. An empty third group
                    // becomes "00000000", so "11111111" and "22222222" give
                    // "11111111-22222222-00000000". partneriban is assigned only when the IBAN box
                    // is not empty.
                    row["partnerban"] = ban1Box.Text + "-" + ban2Box.Text + "-" +(ban3Box.Text.Length > 0? ban3Box.Text:"00000000");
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
            //Saját cég adatai
            row["bname"] = Settings.Business.Name;
            // The own business fields come from settings; an empty tax number or EU tax number is
            // stored as DBNull.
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
            if(Settings.Business.Eutaxnum.Length > 0)
            {
                row["beutaxnum"] = Settings.Business.Eutaxnum;
            }
            else
            {
                row["beutaxnum"] = DBNull.Value;
            }
            //Saját bankszámla
            if ((Settings.ReceiveDoc.SellerBankAccount == DocumentBankAccountSettings.Always || (Settings.ReceiveDoc.SellerBankAccount == DocumentBankAccountSettings.OnTransfer && payMethodBox.SelectedIndex == 0)) && Settings.Business.BAN.Length > 0)
            {
                // Own bank data follows the same Always/OnTransfer rule as the supplier's, and
                // also requires a configured business account number.
                switch (Settings.ReceiveDoc.SellerBank)
                {
                    case DocumentBankSettings.Name:
                        {
                            row["bbank"] = Settings.Business.Bank;
                            row["bswift"] = DBNull.Value;
                            break;
                        }
                    case DocumentBankSettings.SWIFT:
                        {
                            row["bbank"] = DBNull.Value;
                            row["bswift"] = Settings.Business.SWIFT;
                            break;
                        }
                    case DocumentBankSettings.NameAndSWIFT:
                        {
                            row["bbank"] = Settings.Business.Bank;
                            row["bswift"] = Settings.Business.SWIFT;
                            break;
                        }
                    case DocumentBankSettings.None:
                        {
                            row["bbank"] = DBNull.Value;
                            row["bswift"] = DBNull.Value;
                            break;
                        }
                    default:
                        {
                            row["bbank"] = DBNull.Value;
                            row["bswift"] = DBNull.Value;
                            break;
                        }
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

            //Elárusító elérhetőségei
            if (Settings.ReceiveDoc.SellerPhone && Settings.Business.Phone.Length > 0)
            {
                // Each contact field is stored only when its receipt setting is on and the
                // business value is not empty; otherwise it is DBNull.
                row["bphone"] = Settings.Business.Phone;
            }
            else
            {
                row["bphone"] = DBNull.Value;
            }

            if (Settings.ReceiveDoc.SellerFax && Settings.Business.Fax.Length > 0)
            {
                row["bfax"] = Settings.Business.Fax;
            }
            else
            {
                row["bfax"] = DBNull.Value;
            }

            if (Settings.ReceiveDoc.SellerEmail && Settings.Business.Email.Length > 0)
            {
                row["bemail"] = Settings.Business.Email;
            }
            else
            {
                row["bemail"] = DBNull.Value;
            }

            if (Settings.ReceiveDoc.SellerPermnum && Settings.Business.Permnum.Length > 0)
            {
                row["bpermnum"] = Settings.Business.Permnum;
            }
            else
            {
                row["bpermnum"] = DBNull.Value;
            }
            if (Settings.ReceiveDoc.SellerTaxnum2 && Settings.Business.Taxnum2.Length > 0)
            {
                row["btaxnum2"] = Settings.Business.Taxnum2;
            }
            else
            {
                row["btaxnum2"] = DBNull.Value;
            }
        }

        private void previewBtn_Click(object sender, EventArgs e)
        {
            preview();
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            print();
        }
        /// <summary>
        /// Previews the document without changing the stored print count. If the configured printer
        /// is not installed, it offers the options form on page 3 and then returns without
        /// previewing either way. For drafts, the dataset is refreshed from the form first.
        /// </summary>
        private void preview()
        {
            bool printerFound = false;
            foreach (String printer in PrinterSettings.InstalledPrinters)
            {
                if (printer == Settings.Printer.Name)
                {
                    printerFound = true;
                    break;
                }
            }
            if (!printerFound)
            {
                if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    optionsForm opt = new optionsForm(3);
                    opt.ShowDialog(this);
                    opt.BringToFront();
                    opt.Activate();
                    Cursor.Current = Cursors.Default;
                }
                return;
            }
            if (!locked)
            {
                writeReceiveDocToDataSet();
            }
            
            // The count is raised only while the preview dialog is open, so the preview shows the
            // count a real print would carry. It is lowered again once the dialog closes.
            receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"] = int.Parse(receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString()) + 1;
            CustomPrintPreview pf = new CustomPrintPreview(new oldReceivedocPrinter(receivedocDataSet, itemsDataSet, Settings.Business, Settings.Printer, Settings.ReceiveDoc), false);
            pf.ShowDialog(this);
            receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"] = int.Parse(receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString()) - 1;
        }

        /// <summary>
        /// Prints a locked document. After the installed-printer check, a document that was printed
        /// before asks for the number of copies, and any answer other than Yes cancels. Otherwise
        /// the configured copy count is used. Each copy raises printcount and saves it before
        /// printing, and the printed-count label is updated after each one.
        /// </summary>
        private void print()
        {
            if (!locked)
            {
                MessageBox.Show("Nyomtatni csak lezárt bizonylatot lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool printerFound = false;
            foreach (String printer in PrinterSettings.InstalledPrinters)
            {
                if (printer == Settings.Printer.Name)
                {
                    printerFound = true;
                    break;
                }
            }
            if(!printerFound)
            {
                if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    optionsForm opt = new optionsForm(3);
                    opt.ShowDialog(this);
                    opt.BringToFront();
                    opt.Activate();
                    Cursor.Current = Cursors.Default;
                }
                return;
            }

            int copies = Settings.ReceiveDoc.Copies;
            if (int.Parse(receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString()) > 0)
            {
                PrintCopiesDialog pcd = new PrintCopiesDialog();
                if (pcd.ShowDialog(this) == DialogResult.Yes)
                {
                    copies = pcd.copies;
                }
                else
                {
                    return;
                }
            }

            for (int i = 0; i < copies; i++)
            {
                receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"] = int.Parse(receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString()) + 1;
                // The increased print count is saved before printing, with an empty number and the
                // locked argument false. If the save fails, nothing is printed and the count is
                // lowered again, but only in memory.
                if (Interface.writeReceiveDoc(receivedocDataSet, "", false) > -1)
                {
                    
                    oldReceivedocPrinter rp = new oldReceivedocPrinter(receivedocDataSet, itemsDataSet, Settings.Business, Settings.Printer, Settings.ReceiveDoc);

                    try
                    {
                        rp.Print();
                    }
                    catch(Exception)
                    {
                        // If printing throws, the count is lowered and the document is written
                        // again, so the stored count does not include the failed copy.
                        MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"] = int.Parse(receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString()) - 1;
                        Interface.writeReceiveDoc(receivedocDataSet, "", false);
                    }
                }
                else
                {
                    MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"] = int.Parse(receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString()) - 1;
                }

                // The label shows "not printed" at zero and the copy count otherwise. For example,
                // a count of 2 plus one printed copy shows 3.
                if (receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString() == "0")
                {
                    printCountLbl.Text = "Nyomtatva: nem";
                }
                else
                {
                    printCountLbl.Text = "Nyomtatva: " + receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString() + " példány";
                }

            }
        }
	}
}
