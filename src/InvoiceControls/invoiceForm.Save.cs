/*
 * Saves the invoice being edited: `save` checks the subscription and partner fields, and
 * `saveInvoice` runs the locking checks, then calls `writeInvoiceToDataSet` to copy the form into
 * the single row of `invoiceDataSet`. After that it writes the header, then the items, then the
 * stock and factory-number changes, then the link to the delivery note, and last an optional cash
 * receipt. A full save happens only when the header write returns a non-negative result. Several
 * failures set `forceclose` and close the form; `saveInvoice` checks that flag after building the
 * row. A successful save sets `editMode`, so later saves update the same invoice rather than
 * insert a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using Szamlazo.Properties;
using Szamlazo.PrintEngine;
using Szamlazo.CashDocumentControls;
using Szamlazo.StockControls;

namespace Szamlazo.InvoiceControls
{
    public partial class invoiceForm : ExtendedForm
    {
        /// <summary>
        /// Returns true only when the header write succeeded and no later step closed the form.
        /// Checks that need a locked invoice run first, before anything is written. A cash-receipt
        /// problem can still return false after the invoice and items are already stored.
        /// </summary>
        bool saveInvoice()
        {
            // Maps product id to the summed quantity over all non-deleted item lines whose stock
            // type is above zero. It is filled only when locking with stock control and stock
            // transfer on. It is reused for the factory-number read, the stock check and the final
            // stock decrease.
            var factoryDict = new Dictionary<int, double>();
            // Holds the factory-number rows read for the stocked products. Each row matched to an
            // item is marked deleted here, so the later `writeFactoryNums` call writes exactly
            // those deletions.
            var factoryNumDataSet = new DataSet();

            // A delivery note may be invoiced only once. A result of -1 closes the form, a result
            // of 1 means an invoice already exists for the note, and any other result lets the
            // save continue.
            if (deliverynum != "" && locked)
            {
                // Only -1 and 1 are handled; every other return value skips the switch.
                switch (DB.Interface.checkForInvoiceNum(deliverynum))
                {
                    case -1:
                        Close();
                        return false;
                    case 1:
                        MessageBox.Show("A számla alapjául szolgáló szállítólevélhez már készült számla, így a jelenlegi számla nem zárható le.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                }
            }

            // Before locking, every live item line must have a VAT rate type. A DBNull value also
            // prints as an empty string, so a missing value fails the check the same way.
            if(locked)
            {
                for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
                {
                    // Rows deleted in the grid stay in the table until they are written, so every
                    // loop over the items skips them.
                    if (itemsDataSet.Tables["items"].Rows[i].RowState == DataRowState.Deleted)
                        continue;
                    if(itemsDataSet.Tables["items"].Rows[i]["producttaxvatratetype"].ToString() == "")
                    {
                        MessageBox.Show("Egy vagy több tétel ÁFA kulcsa nincs megfelelően beállítva!", "Hiányzó ÁFA kulcs", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }   
            }

            // The stock and factory-number checks apply only when locking with both the stock
            // module and stock transfer enabled.
            if (locked && Settings.Module.StockControl && stockTransfer)
            {
                for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
                {
                    if (itemsDataSet.Tables["items"].Rows[i].RowState == DataRowState.Deleted)
                        continue;
                    // Lines for the same product are summed. For example, two lines of product 7
                    // with quantities 2 and 3 give `factoryDict[7] = 5`.
                    if (Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productstocktype"]) > 0)
                    {
                        if (factoryDict.ContainsKey(Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productid"])))
                        {
                            factoryDict[Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productid"])] += Convert.ToDouble(itemsDataSet.Tables["items"].Rows[i]["productquantity"]);
                        }
                        else
                        {
                            factoryDict.Add(Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productid"]), Convert.ToDouble(itemsDataSet.Tables["items"].Rows[i]["productquantity"]));
                        }
                    }
                }
                // With no stocked products the dictionary stays empty, so the later stock decrease
                // and factory-number write are skipped too.
                if (factoryDict.Count > 0)
                {
                    // A read failure sets `forceclose` before closing, so the close goes ahead
                    // without the usual unsaved-changes handling.
                    if (!DB.Interface.readFactoryNums(factoryNumDataSet, factoryDict.Keys.ToArray()))
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }
                    for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
                    {
                        if (itemsDataSet.Tables["items"].Rows[i].RowState == DataRowState.Deleted)
                            continue;
                        // A non-zero `productfactorynums` flag means `productfactorynum` holds a
                        // JSON array of factory-number strings for that line.
                        if (Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productfactorynums"]) != 0)
                        {
                            string[] fnums = Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(itemsDataSet.Tables["items"].Rows[i]["productfactorynum"].ToString());
                            int productid = Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productid"]);
                            foreach (string fnum in fnums)
                            {
                                DataRow[] rows = factoryNumDataSet.Tables["factorynums"].Select("productid = " + productid + " AND factorynum ='" + (fnum ?? "").Replace("'", "''") + "'", "", DataViewRowState.Unchanged);
                                if (rows.Length == 0)
                                {
                                    MessageBox.Show("Többször szerepel ugyanahhoz a termékhez ugyanaz a gyári szám, vagy a megadott gyári szám már nem szerepel az adatbázisban.\n\nTermék neve: "+itemsDataSet.Tables["items"].Rows[i]["productname"].ToString()+"\nGyári száma: "+itemsDataSet.Tables["items"].Rows[i]["productfactorynum"].ToString(), "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                // Marking the row deleted also keeps the same number from matching
                                // again for a later line or item.
                                rows[0].Delete();
                            }
                        }
                    }

                    // Fills product id to stock on hand for the same set of products used in
                    // `factoryDict`.
                    var stockAllDict = new Dictionary<int, double>();
                    if (!DB.Interface.readProductStockSize(stockAllDict, factoryDict.Keys.ToArray()))
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }

                    //van a készleten elég
                    for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
                    {
                        if (itemsDataSet.Tables["items"].Rows[i].RowState == DataRowState.Deleted)
                            continue;
                        // Only stock type 2 requires enough stock; type 1 products are collected
                        // but not limited. The check compares the summed quantity over all lines
                        // of the product, not one line. For example, `factoryDict[7] = 5` against
                        // a stock of 4 blocks the save.
                        if (Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productstocktype"]) == 2)
                        {
                            int id = Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productid"]);
                            if (factoryDict[id] > stockAllDict[id])
                            {
                                MessageBox.Show("A számla nem zárható le, mert a következő termékből nincs elég készleten.\n\n" + itemsDataSet.Tables["items"].Rows[i]["productname"].ToString(), "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }
            }
            // Builds the invoice row from the form. If no invoice number can be allocated, it sets
            // `forceclose` and closes the form itself, which the next check catches.
            writeInvoiceToDataSet();

            if (forceclose)
                return false;

            // The invoice number is passed without its configured prefix, together with the locked
            // flag. A result of zero or more is treated as the record id, and -1 and -2 are
            // handled below.
            int result = DB.Interface.writeInvoice(invoiceDataSet, Document.numWithoutPrefix(invoiceDataSet.Tables["invoices"].Rows[0]["invoicenum"].ToString(), Settings.Invoice.Prefix), locked);
            if (result > -1)
            {
                // A new invoice takes the returned id. In edit mode the row already holds its id,
                // and the items are linked to that id instead.
                if (!editMode)
                    invoiceDataSet.Tables["invoices"].Rows[0]["id"] = result;

                //tételek beírása
                foreach (DataRow itemRow in itemsDataSet.Tables["items"].Rows)
                {
                    if (itemRow.RowState != DataRowState.Deleted)
                    {
                        if (editMode)
                            itemRow["invoiceid"] = invoiceDataSet.Tables["invoices"].Rows[0]["id"];
                        else
                            itemRow["invoiceid"] = result;

                        string customPiece = "OWN";
                        // Maps the line's unit abbreviation to the unit-of-measure code from
                        // `unitDataSet`. When no unit matches, the code stays "OWN".
                        var unitRows = unitDataSet.Tables["units"].Select("abbrev = '" + itemRow["productunit"] + "'");
                        if (unitRows.Length > 0)
                            customPiece = unitRows[0]["unitOfMeasure"].ToString();
                        itemRow["unitOfMeasure"] = customPiece;

                        // Every written line gets line number 0.
                        itemRow["linenumber"] = 0;
                    }
                }
                // The items are written only after the header, because each row needs the invoice
                // id set above.
                if (DB.Interface.writeItems(itemsDataSet) < 0)
                {
                    forceclose = true;
                    Close();
                    return false;
                }
                // This runs only after the header and items are stored. The stock is decreased
                // first, and the deleted factory-number rows are written second.
                if (locked && Settings.Module.StockControl && stockTransfer && factoryDict.Count > 0)
                {
                    if (!DB.Interface.decreaseStock(factoryDict))
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }


                    if (DB.Interface.writeFactoryNums(factoryNumDataSet) < 0)
                    {
                        forceclose = true;
                        Close();
                        return false;
                    }
                }
                // Links the delivery note to the new invoice number. On failure the form closes
                // without setting `forceclose`, after the invoice is already saved.
                if (deliverynum != "" && locked)
                {
                    if (!DB.Interface.setInvoiceNum(deliverynum, invoiceDataSet.Tables["invoices"].Rows[0]["invoicenum"].ToString()))
                    {
                        Close();
                        return false;
                    }
                }
                // A cash receipt is generated only for locked invoices with automatic cash
                // registration turned on and pay method index 1.
                if(locked && Settings.AutoCashreg && Convert.ToInt32(invoiceDataSet.Tables["invoices"].Rows[0]["paymethod"]) == 1 /*KP*/)
                {
                    DataSet penztariBizonylatDataSet = new DataSet();
                    Document.SetPenztariBizonylatDataSetTableAndColumn(penztariBizonylatDataSet);

                    DataRow penztariBizonylatRow = penztariBizonylatDataSet.Tables["penztari_bizonylatok"].NewRow();
                    penztariBizonylatRow["partnerid"] = invoiceDataSet.Tables["invoices"].Rows[0]["partnerid"];
                    penztariBizonylatRow["partnernev"] = invoiceDataSet.Tables["invoices"].Rows[0]["partnername"];
                    penztariBizonylatRow["partnerorszag"] = invoiceDataSet.Tables["invoices"].Rows[0]["partnercountry"];
                    penztariBizonylatRow["partnerirsz"] = invoiceDataSet.Tables["invoices"].Rows[0]["partnerarea"];
                    penztariBizonylatRow["partnervaros"] = invoiceDataSet.Tables["invoices"].Rows[0]["partnercity"];
                    penztariBizonylatRow["partnercim"] = invoiceDataSet.Tables["invoices"].Rows[0]["partneraddress"];
                    // A missing partner tax number is stored on the receipt as "--".
                    penztariBizonylatRow["partneradoszam"] = invoiceDataSet.Tables["invoices"].Rows[0]["partnertaxnum"] == DBNull.Value ? "--" : invoiceDataSet.Tables["invoices"].Rows[0]["partnertaxnum"];
                    // The receipt is dated today, not the invoice date. Its serial number is taken
                    // from the current year's sequence of the selected cash register.
                    penztariBizonylatRow["bizonylat_kelte"] = DateTime.Now.ToString("yyyy-MM-dd");
                    int year = DateTime.Now.Year;
                    string sorszam = Document.getNextPenztariBizonylatSorszam(year.ToString(), Settings.SelectedPenztar.ID, PenztariBizonylatTipus.Beveteli);
                    // An empty serial number stops the save. The invoice and items are already
                    // stored at this point, but the method returns false.
                    if(sorszam == "")
                    {
                        MessageBox.Show("Hiba a számlához tartozó pénztárbizonylat sorszámának meghatározásakor, így a generálása sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Close();
                        return false;
                    }
                    penztariBizonylatRow["sorszam"] = sorszam;
                    penztariBizonylatRow["osszeg"] = invoiceDataSet.Tables["invoices"].Rows[0]["totalprice"];
                    penztariBizonylatRow["mellekletek"] = 0;

                    // If the register data cannot be refreshed, or the register was already closed
                    // on or after today, only the receipt is skipped. The method still goes on to
                    // mark the form saved and return true.
                    if (!DB.Interface.refreshSelectedPenztar())
                    {
                        MessageBox.Show("Az aktuális pénztár adatainak frissítése nem sikerült, így a számlához tartozó pénztárbizonylat generálása sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);                       
                    }
                    else if (Settings.SelectedPenztar.Utolso_zaras.Date >= Convert.ToDateTime(penztariBizonylatRow["bizonylat_kelte"]).Date)
                    {
                        MessageBox.Show("Az aktuáklis pénztárt már lezárták, ezért a pénztárbizonylat nem menthető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        bool proceed = true;
                        // When the invoice currency matches the selected register, that register
                        // is used. Otherwise the user picks a register in that currency, and
                        // cancelling skips the receipt without failing the save.
                        if(Settings.SelectedPenztar.Penznem == invoiceDataSet.Tables["invoices"].Rows[0]["currency"].ToString())
                        {
                            penztariBizonylatRow["penztarnaplo_jel"] = Settings.SelectedPenztar.PenztarNaploJel;
                            penztariBizonylatRow["munkanaplo_jel"] = Settings.SelectedPenztar.MunkaNaploJel;
                            penztariBizonylatRow["penztarid"] = Settings.SelectedPenztar.ID;
                            penztariBizonylatRow["penztarnev"] = Settings.SelectedPenztar.Nev;
                        }
                        else
                        {
                            var selectPK = new SelectPenztarForm(invoiceDataSet.Tables["invoices"].Rows[0]["currency"].ToString());
                            if(selectPK.ShowDialog(this) == DialogResult.OK)
                            {
                                penztariBizonylatRow["penztarnaplo_jel"] = selectPK.SelectedPenztarNaploJel;
                                penztariBizonylatRow["munkanaplo_jel"] = selectPK.SelectedMunkaNaploJel;
                                penztariBizonylatRow["penztarid"] = selectPK.SelectedPenztarId;
                                penztariBizonylatRow["penztarnev"] = selectPK.SelectedPenztarNev;
                            }
                            else
                            {
                                proceed = false;
                            }
                        }

                        // `idSzoveg` and `szovegSzoveg` receive the posting item used for
                        // generated receipts. An id of 0 together with empty text means none is
                        // configured.
                        int idSzoveg = 0;
                        string szovegSzoveg = "";

                        if (proceed)
                        {
                            if (!DB.Interface.getGeneraltBizonylatKontirTetel(out idSzoveg, out szovegSzoveg))
                            {
                                MessageBox.Show("Hiba a generált bizonylathoz tartozó kontír tétel lekérdezésénél. A számlához tartozó pénztárbizonylat generálása sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Close();
                                return false;
                            }
                            // When no posting item is configured, the user gets one chance to set
                            // one up in `KontirTetelekForm`, and the value is then read again. If
                            // it is still empty, the receipt is skipped, while a read error closes
                            // the form.
                            if (idSzoveg == 0 && szovegSzoveg == "")
                            {
                                MessageBox.Show("Nincs beállítva kontír tétel a számlából generált bizonylatokhoz. A most felugró ablakban lehetősége van beállítani egyet.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Util.HandleForm(new KontirTetelekForm(), this);

                                if (!DB.Interface.getGeneraltBizonylatKontirTetel(out idSzoveg, out szovegSzoveg))
                                {
                                    MessageBox.Show("Hiba a generált bizonylathoz tartozó kontír tétel lekérdezésénél. A számlához tartozó pénztárbizonylat generálása sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    Close();
                                    return false;
                                }
                                if (idSzoveg == 0 && szovegSzoveg == "")
                                {
                                    MessageBox.Show("Nincs beállítva kontír tétel a számlából generált bizonylatokhoz. A számlához tartozó pénztárbizonylat generálása sikertelen volt.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    proceed = false;
                                }
                            }
                        }

                        if (proceed)
                        {
                            DateTime utolsoZaras;
                            // The closing date is checked again for the register actually chosen,
                            // which can differ from the selected one when the currency forced a
                            // choice.
                            if (!DB.Interface.getUtolsoZarasDatum(Convert.ToInt32(penztariBizonylatRow["penztarid"]), out utolsoZaras))
                            {
                                MessageBox.Show("Hiba az adatbázis-művelet során, ezért a számlához tartozó pénztárbizonylat generálása sikertelen volt.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else if (utolsoZaras.Date >= Convert.ToDateTime(penztariBizonylatRow["bizonylat_kelte"]).Date)
                            {
                                MessageBox.Show("A pénztárközi átadás átvevő pénztárát lezárták, ezért a bizonylat nem menthető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                // The receipt header gets the incoming type, the invoice exchange
                                // rate and the seller's data. It is added to its table only now,
                                // after every check has passed.
                                penztariBizonylatRow["tipus"] = (int)PenztariBizonylatTipus.Beveteli;
                                penztariBizonylatRow["deviza_arfolyam"] = invoiceDataSet.Tables["invoices"].Rows[0]["currencyValue"];
                                penztariBizonylatRow["megjegyzes"] = "";
                                penztariBizonylatRow["bname"] = Settings.Business.Name;
                                penztariBizonylatRow["bcountry"] = Settings.Business.Country;
                                penztariBizonylatRow["barea"] = Settings.Business.Areacode;
                                penztariBizonylatRow["bcity"] = Settings.Business.City;
                                penztariBizonylatRow["baddress"] = Settings.Business.Address;
                                penztariBizonylatRow["btaxnum"] = Settings.Business.Taxnum;

                                penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Rows.Add(penztariBizonylatRow);

                                DataSet penztariBizTetelekDataSet = new DataSet();
                                Document.SetPenztariBizonylatTetelekDataSetTableAndColumn(penztariBizTetelekDataSet);

                                // The receipt carries one line item for the full invoice total,
                                // referencing the invoice number and the posting item.
                                DataRow penztariBizTetelRow = penztariBizTetelekDataSet.Tables["penztari_bizonylat_tetelek"].NewRow();
                                penztariBizTetelRow["jogcim"] = "Kimenő számla kiegy.";
                                penztariBizTetelRow["bizonylatszam"] = invoiceDataSet.Tables["invoices"].Rows[0]["invoicenum"];
                                penztariBizTetelRow["szovegid"] = idSzoveg;
                                penztariBizTetelRow["szoveg"] = szovegSzoveg;
                                penztariBizTetelRow["osszeg"] = invoiceDataSet.Tables["invoices"].Rows[0]["totalprice"];

                                penztariBizTetelekDataSet.Tables["penztari_bizonylat_tetelek"].Rows.Add(penztariBizTetelRow);

                                // A failed receipt write closes the form and returns false, even
                                // though the invoice itself is saved.
                                if (!DB.Interface.writePenztarBizonylat(penztariBizonylatDataSet, penztariBizTetelekDataSet, true))
                                {
                                    MessageBox.Show("A számlához generált pénztárbizonylat mentése sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    Close();
                                    return false;
                                }

                                if (MessageBox.Show("A számlához pénztárbizonylat készült. Sorszáma: " + sorszam + ".\nKívánja most nyomtatni?", "Pénztárbizonylat", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // Print errors are caught and shown, so a printing problem
                                    // never changes the save result.
                                    try
                                    {
                                        oldPenztarBizPrinter pk = new oldPenztarBizPrinter(penztariBizonylatDataSet, penztariBizTetelekDataSet, invoiceDataSet.Tables["invoices"].Rows[0]["currency"].ToString(), Settings.Business, Settings.Printer, Settings.PenztarBiz);
                                        pk.Print();
                                    }
                                    catch (Exception)
                                    {
                                        MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                    }
                }
                // This is reached after a successful header write and every step that did not
                // return early. A skipped receipt still counts as a successful save.
                setUnDirty();

                // From now on the record exists, so later saves go through the edit path and reuse
                // the stored id.
                editMode = true;
                if (locked)
                {
                    setEditable(false);
                    // The date picker is reset from the stored `invoicedate` string, so the shown
                    // date matches what was written.
                    invoiceDatePicker.Value = DateTime.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["invoicedate"].ToString());
                    formSubTitle.Text = invoiceDataSet.Tables["invoices"].Rows[0]["invoicenum"].ToString();
                }
                else
                {
                    formSubTitle.Text = "Piszkozat számla";
                }
                return true;
            }
            else if (result == -2)
            {
                // Result -2 clears `locked` without a message, so the user can retry as a draft.
                // Result -1 also clears it and shows an error.
                locked = false;
                return false;
            }
            else if (result == -1)
            {
                locked = false;
                MessageBox.Show("Hiba a számla mentése/lezárása során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Creates the invoice table schema on first use and reuses row 0 if it exists, so repeated
        /// saves overwrite a single header row. It may return early after closing the form, leaving
        /// the row partly filled.
        /// </summary>
        void writeInvoiceToDataSet()
        {
            if (invoiceDataSet.Tables.Count == 0)
                Document.SetInvoiceDataSetTableAndColumns(invoiceDataSet);
            DataRow invoiceRow;
            if (invoiceDataSet.Tables["invoices"].Rows.Count > 0)
                invoiceRow = invoiceDataSet.Tables["invoices"].Rows[0];
            else
                invoiceRow = invoiceDataSet.Tables["invoices"].Rows.Add();

            // Invoice type and version are always written as 1.
            invoiceRow["invoicetype"] = 1;
            invoiceRow["userid"] = Settings.User.ID;
            if (payDatePicker.Checked)
            {
                // Dates are stored as "yyyy-MM-dd HH:mm:ss" strings. An unchecked pay date picker
                // means no pay date, stored as DBNull.
                invoiceRow["paydate"] = payDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                invoiceRow["paydate"] = DBNull.Value;
            }
            invoiceRow["completedate"] = completeDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            invoiceRow["invoicedate"] = invoiceDatePicker.Value.ToString("yyyy-MM-dd HH:mm:ss");
            // The list index itself is the stored pay method code. With no selection, the previous
            // value stays in the row.
            if (payMethodBox.SelectedIndex > -1)
                invoiceRow["paymethod"] = payMethodBox.SelectedIndex;
            invoiceRow["locked"] = locked ? 1 : 0;
            // Price, tax and total are copied as the text boxes show them, not recalculated here.
            invoiceRow["price"] = priceBox.Text;
            invoiceRow["taxvalue"] = taxBox.Text;
            invoiceRow["totalprice"] = totalPriceBox.Text;
            invoiceRow["currency"] = currencyBox.SelectedValue;
            invoiceRow["bilanguage"] = bilanguageBox.Checked ? 1 : 0;
            invoiceRow["paid"] = (paidBox.Checked) ? 1 : 0;
            invoiceRow["version"] = 1;

            double totalPriceHuf;
            double totalTaxHuf;
            double sumPriceHuf;
            double sumPrice;

            // The item totals are calculated with two flags: whether the currency is HUF, and
            // whether the pay method index is not 0. Only `sumPrice` is used in this method.
            Document.calculatePrices(
                itemsDataSet.Tables["items"],
                currencyBox.SelectedValue.ToString() == "HUF",
                payMethodBox.SelectedIndex != 0,
                out totalPriceHuf,
                out totalTaxHuf,
                out sumPriceHuf,
                out sumPrice);

            // Converts `sumPrice` to HUF with the rate of the selected currency from
            // `currenciesDataSet`. The currency must have a row there, or indexing the empty
            // result throws.
            double sumPriceHuf2 = sumPrice * Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            // `nosza_ignore` is 0 only when the converted sum is at least 100000 and the tax
            // number or group tax number is 13 characters long. Trim removes spaces and dashes
            // only at the ends, so inner dashes count toward the length. For example, 400 at a
            // rate of 390 gives 156000, which meets the limit.
            invoiceRow["nosza_ignore"] = (!(sumPriceHuf2 < 100000.0) && (taxnumBox.Text.Trim(' ', '-').Length == 13 || gtaxnumBox.Text.Trim(' ', '-').Length == 13)) ? 0 : 1;
            invoiceRow["stocktransfer"] = stockTransfer ? 1 : 0;
            if (deliverynum != "")
                invoiceRow["deliverynum"] = deliverynum;
            if (isForeign)
                invoiceRow["currencyType"] = 1;
            else
                invoiceRow["currencyType"] = 0;
            invoiceRow["currencyValue"] = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            invoiceRow["comment"] = commentBox.Text;
            invoiceRow["footinfo"] = Settings.Invoice.Footinfo;

            // The print count is set to 0 only when it is empty, so re-saving keeps the existing
            // count.
            if (invoiceRow["printcount"] == DBNull.Value)
                invoiceRow["printcount"] = 0;
            // A number is allocated only when locking an invoice that has none. Drafts stay
            // without a number, and a locked invoice keeps the number it got first. The sequence
            // is chosen by the year of the invoice date.
            if (locked && invoiceRow["invoicenum"] == DBNull.Value)
            {
                string invoicenum = Document.getNextInvoiceNum(invoiceDatePicker.Value.Year.ToString());
                // An empty result means no number could be allocated, so the form is closed with
                // `forceclose` for `saveInvoice` to detect.
                if (invoicenum == "")
                {
                    forceclose = true;
                    Close();
                    return;
                }

                invoiceRow["invoicenum"] = invoicenum;
            }

            invoiceRow["ordernum"] = ordernumBox.Text;
            invoiceRow["nav_json"] = navEditor.Value;
            // The printable NAV text is derived from the same editor value stored as JSON on the
            // line before.
            invoiceRow["nav_print"] = Szamlazo.SharedControls.NavPrintFormater.Process(navEditor.Value);

            //partner adatai
            if(codeBox.TextLength > 0)
            {
                // Leading zeros are stripped from the partner code. An empty code box leaves the
                // previous partner id in place.
                invoiceRow["partnerid"] = codeBox.Text.TrimStart('0');
            }            
            invoiceRow["partnername"] = nameBox.Text;
            invoiceRow["partnercountry"] = countryBox.Text;
            invoiceRow["partnerarea"] = areaBox.Text;
            invoiceRow["partnercity"] = cityBox.Text;
            invoiceRow["partneraddress"] = addressBox.Text;
            // Tax numbers are trimmed of edge spaces and dashes, and empty ones become DBNull. The
            // EU tax number is stored untrimmed.
            if (taxnumBox.Text.Trim(' ', '-').Length > 0)
            {
                invoiceRow["partnertaxnum"] = taxnumBox.Text.Trim(' ', '-');
            }
            else
            {
                invoiceRow["partnertaxnum"] = DBNull.Value;
            }

            if (gtaxnumBox.Text.Trim(' ', '-').Length > 0)
            {
                invoiceRow["partnergtaxnum"] = gtaxnumBox.Text.Trim(' ', '-');
            }
            else
            {
                invoiceRow["partnergtaxnum"] = DBNull.Value;
            }
            if (eutaxnumBox.TextLength > 0)
            {
                invoiceRow["partnereutaxnum"] = eutaxnumBox.Text;
            }
            else
            {
                invoiceRow["partnereutaxnum"] = DBNull.Value;
            }

            // The buyer's bank data is printed when the setting is Always, or OnTransfer with pay
            // method index 0, and only if the first account group is filled in. The bank name and
            // SWIFT fields then follow the BuyerBank setting.
            if ((Settings.Invoice.BuyerBankAccount == DocumentBankAccountSettings.Always || (Settings.Invoice.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer && payMethodBox.SelectedIndex == 0)) && ban1Box.Text.Length > 0)
            {
                switch(Settings.Invoice.BuyerBank)
                {
                    case DocumentBankSettings.Name:
                        invoiceRow["partnerbank"] = bankBox.Text;
                        invoiceRow["partnerswift"] = DBNull.Value;
                        break;
                    case DocumentBankSettings.SWIFT:
                        invoiceRow["partnerbank"] = DBNull.Value;
                        invoiceRow["partnerswift"] = swiftBox.Text;
                        break;
                    case DocumentBankSettings.NameAndSWIFT:
                        invoiceRow["partnerbank"] = bankBox.Text;
                        invoiceRow["partnerswift"] = swiftBox.Text;
                        break;
                    case DocumentBankSettings.None:
                        invoiceRow["partnerbank"] = DBNull.Value;
                        invoiceRow["partnerswift"] = DBNull.Value;
                        break;
                    default:
                        invoiceRow["partnerbank"] = DBNull.Value;
                        invoiceRow["partnerswift"] = DBNull.Value;
                        break;
                }

                // The account number is built from three groups joined by dashes. An empty third
                // group becomes "00000000", so two filled groups give a three-group number.
                invoiceRow["partnerban"] = ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.Text.Length > 0 ? ban3Box.Text : "00000000");
                // An empty IBAN box leaves the row's existing `partneriban` value unchanged in
                // this branch.
                if(ibanBox.TextLength > 0)
                {
                    invoiceRow["partneriban"] = ibanBox.Text;
                }
            }
            else
            {
                invoiceRow["partnerbank"] = DBNull.Value;
                invoiceRow["partnerswift"] = DBNull.Value;
                invoiceRow["partnerban"] = DBNull.Value;
                invoiceRow["partneriban"] = DBNull.Value;
            }

            //eladó adatai
            invoiceRow["bname"] = Settings.Business.Name;
            invoiceRow["bcountry"] = Settings.Business.Country;
            invoiceRow["barea"] = Settings.Business.Areacode;
            invoiceRow["bcity"] = Settings.Business.City;
            invoiceRow["baddress"] = Settings.Business.Address;
            invoiceRow["baddress_kerulet"] = Settings.Business.District;
            invoiceRow["baddress_kozterulet_neve"] = Settings.Business.Location;
            invoiceRow["baddress_kozterulet_jellege"] = Settings.Business.LocationType;
            invoiceRow["baddress_hazszam"] = Settings.Business.Lot;
            invoiceRow["baddress_epulet"] = Settings.Business.Building;
            invoiceRow["baddress_lepcsohaz"] = Settings.Business.Stairway;
            invoiceRow["baddress_szint"] = Settings.Business.Level;
            invoiceRow["baddress_ajto"] = Settings.Business.Door;

            if (Settings.Business.Taxnum.Length > 0)
            {
                invoiceRow["btaxnum"] = Settings.Business.Taxnum;
            }
            else
            {
                invoiceRow["btaxnum"] = DBNull.Value;
            }
            if (Settings.Business.Eutaxnum.Length > 0)
            {
                invoiceRow["beutaxnum"] = Settings.Business.Eutaxnum;
            }
            else
            {
                invoiceRow["beutaxnum"] = DBNull.Value;
            }

            // The same rule as for the buyer, driven by the SellerBankAccount and SellerBank
            // settings and a non-empty business account number. Here an empty IBAN is stored
            // explicitly as DBNull.
            if ((Settings.Invoice.SellerBankAccount == DocumentBankAccountSettings.Always || (Settings.Invoice.SellerBankAccount == DocumentBankAccountSettings.OnTransfer && payMethodBox.SelectedIndex == 0)) && Settings.Business.BAN.Length > 0)
            {
                switch (Settings.Invoice.SellerBank)
                {
                    case DocumentBankSettings.Name:
                        invoiceRow["bbank"] = Settings.Business.Bank;
                        invoiceRow["bswift"] = DBNull.Value;
                        break;
                    case DocumentBankSettings.SWIFT:
                        invoiceRow["bbank"] = DBNull.Value;
                        invoiceRow["bswift"] = Settings.Business.SWIFT;
                        break;
                    case DocumentBankSettings.NameAndSWIFT:
                        invoiceRow["bbank"] = Settings.Business.Bank;
                        invoiceRow["bswift"] = Settings.Business.SWIFT;
                        break;
                    case DocumentBankSettings.None:
                        invoiceRow["bbank"] = DBNull.Value;
                        invoiceRow["bswift"] = DBNull.Value;
                        break;
                    default:
                        invoiceRow["bbank"] = DBNull.Value;
                        invoiceRow["bswift"] = DBNull.Value;
                        break;
                }

                invoiceRow["bban"] = Settings.Business.BAN;
                if (Settings.Business.IBAN.Length > 0)
                {
                    invoiceRow["biban"] = Settings.Business.IBAN;
                }
                else
                {
                    invoiceRow["biban"] = DBNull.Value;
                }
            }
            else
            {
                invoiceRow["bbank"] = DBNull.Value;
                invoiceRow["bswift"] = DBNull.Value;
                invoiceRow["bban"] = DBNull.Value;
                invoiceRow["biban"] = DBNull.Value;
            }

            // Each optional seller contact field is stored only when its invoice setting is on and
            // the business value is not empty. Otherwise it is DBNull.
            if (Settings.Invoice.SellerPhone && Settings.Business.Phone.Length > 0)
            {
                invoiceRow["bphone"] = Settings.Business.Phone;
            }
            else
            {
                invoiceRow["bphone"] = DBNull.Value;
            }

            if (Settings.Invoice.SellerFax && Settings.Business.Fax.Length > 0)
            {
                invoiceRow["bfax"] = Settings.Business.Fax;
            }
            else
            {
                invoiceRow["bfax"] = DBNull.Value;
            }

            if (Settings.Invoice.SellerEmail && Settings.Business.Email.Length > 0)
            {
                invoiceRow["bemail"] = Settings.Business.Email;
            }
            else
            {
                invoiceRow["bemail"] = DBNull.Value;
            }

            if (Settings.Invoice.SellerPermnum && Settings.Business.Permnum.Length > 0)
            {
                invoiceRow["bpermnum"] = Settings.Business.Permnum;
            }
            else
            {
                invoiceRow["bpermnum"] = DBNull.Value;
            }

            if (Settings.Invoice.SellerTaxnum2 && Settings.Business.Taxnum2.Length > 0)
            {
                invoiceRow["btaxnum2"] = Settings.Business.Taxnum2;
            }
            else
            {
                invoiceRow["btaxnum2"] = DBNull.Value;
            }

            // These flags are stored as 0 or 1 integers.
            invoiceRow["bkata"] = Convert.ToInt32(Settings.Business.KATA);
            invoiceRow["balanyiadomentes"] = Convert.ToInt32(Settings.Business.AAM);

            invoiceRow["b_egyeni_vallalkozo"] = Convert.ToInt32(Settings.Business.EV);
            invoiceRow["b_ev_nyilv_tart_szam"] = Settings.Business.EVNum;
            invoiceRow["b_ev_neve"] = Settings.Business.EVName;

            // The invoice is marked as an advance invoice when any live item line has advance type
            // 1. The loop stops at the first match.
            int advancevalue = 0;
            foreach(DataRow itemRow in itemsDataSet.Tables["items"].Rows)
            {
                if(itemRow.RowState != DataRowState.Deleted)
                {
                    if(Convert.ToInt32(itemRow["product_eloleg_tipus"]) == 1)
                    {
                        advancevalue = 1;
                        break;
                    }
                }
            }
            invoiceRow["advance"] = advancevalue;
        }

        /// <summary>
        /// Entry point for saving. It refuses to save on an expired subscription or invalid partner
        /// data, and it requires the partner's name, city, address and country before running
        /// `saveInvoice`.
        /// </summary>
        bool save()
        {
            if(Settings.Serial.Status == SerialStatus.Expired)
            {
                MessageBox.Show("Az Ön előfizetése ezen a számítógépen lejárt, ezért bizonylatokat nem lehet menteni.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!validatePartner())
            {
                MessageBox.Show("A partner adatai közül egy vagy több hibás.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The country is checked through its text while the other fields use `TextLength`; an
            // empty value fails either way.
            if(nameBox.Text.Length == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0 || countryBox.Text == "")
            {
                MessageBox.Show("A partner adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
           
            return saveInvoice();
        }
    }
}
