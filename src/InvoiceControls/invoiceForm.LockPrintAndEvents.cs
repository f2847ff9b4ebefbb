/*
 * Finalises, prints and previews the invoice, converts item prices between currencies, tracks
 * unsaved changes in the window title, and decides what happens when the form is closed or reset.
 * lockInvoice runs a chain of checks and only then sets locked and calls saveInvoice, and print
 * refuses to run until locked is true, so locking has to come before printing. The currency-change
 * and exchange-rate handlers share one pattern: compute a new price for each live item row,
 * rebuild itemsView from the rows, then let Document.calculatePrices fill the total boxes, putting
 * the old prices back if it reports failure. Most edit handlers end in setDirty, and the closing
 * and reset handlers read isDirty and locked to decide whether to ask about saving.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Szamlazo.SharedControls;
using Szamlazo.PrintEngine;

namespace Szamlazo.InvoiceControls
{
    /// <summary>
    /// The invoice form's print and preview, currency, closing, comment and dirty-state handlers,
    /// and lockInvoice. DeliveryNoteForm.3/.4 hold the same handlers for delivery notes.
    /// </summary>
    public partial class invoiceForm : ExtendedForm
    {
        /// <summary>
        /// Finalises the invoice. Another user may have finalised it in the meantime, so the
        /// database is checked first; then demo mode, the product key, the company data, the
        /// partner and the items. Only then is the locked flag set and saveInvoice run, which
        /// numbers the invoice and moves the stock. The flag is reset if the save fails.
        /// </summary>
        private void lockInvoice()
        {
            // The database lock check needs an invoice id, which exists only once a row has been
            // written with one; a fresh form with no tables, no row or a null id goes straight on
            // to the local checks.
            if (invoiceDataSet.Tables.Count > 0 && invoiceDataSet.Tables["invoices"].Rows.Count > 0 && invoiceDataSet.Tables["invoices"].Rows[0]["id"] != DBNull.Value)
            {
                // Closing here does not set locked, so the FormClosing handler still runs its
                // usual save prompt if the form has unsaved changes.
                if (DB.Interface.isDocumentLocked(DocumentType.Invoice, Convert.ToInt32(invoiceDataSet.Tables["invoices"].Rows[0]["id"])))
                {
                    MessageBox.Show("Ezt a bizonylatot időközben már lezárták!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                    return;
                }
            }
            // Demo mode stops locking before any other check is made.
            if (Settings.DemoMode)
            {
                MessageBox.Show("Demó módban nem lehetséges a számla lezárása.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only an expired key blocks locking; any other serial status lets the checks
            // continue.
            if (!Settings.DemoMode && Settings.Serial.Status == SerialStatus.Expired)
            {
                MessageBox.Show("A termékkulcs lejárt, ezért bizonylatokat nem lehet lezárni. Kérjük igényeljen új termékkulcsot, és aktiválja a programot a Beállítások ablak Licenc panelén.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Name, city and address must all be non-empty. OK opens the options form, and once it
            // closes the method carries on without checking the company data again. Cancel stops
            // locking.
            if (Settings.Business.Name == "" || Settings.Business.City == "" || Settings.Business.Address == "")
            {
                if (MessageBox.Show("Hiányosak a cégadatok. Kérjük adja meg a hiányzó adatokat a beállítások menüben.", "Hiányzó adatok", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The wait cursor covers the time spent building the options form; it is set
                    // back to the default after the dialog has closed.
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
            // The validity check runs before the required-field check, so a partner that fails
            // both shows only the validity message.
            if (!validatePartner())
            {
                MessageBox.Show("A partner adatai közül egy vagy több hibás.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The country is tested through Text and the other three fields through TextLength;
            // all four must be filled in.
            if (nameBox.TextLength == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0 || countryBox.Text == "")
            {
                MessageBox.Show("A partner adatainál a név, a város és cím megadása kötelező.", "Hiányzó adat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An empty invoice cannot be finalised. Deleted rows still count in Rows, so only
            // the live ones are counted.
            if (itemsDataSet.Tables["items"].Select("", "", DataViewRowState.CurrentRows).Length < 1)
            {
                MessageBox.Show("A számlán nem szerepelnek tételek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // While locked is true, print accepts the invoice and both the closing and reset
            // handlers skip their save prompts.
            locked = true;

            // If saveInvoice returns false, the invoice goes back to unlocked and the user can try
            // again.
            if (!saveInvoice())
            {
                locked = false;
            }
        }

        /// <summary>
        /// Returns true only when a printer is usable now. After the options form closes it still
        /// returns false, so the user has to start printing or preview again.
        /// </summary>
        private bool printerInstalled()
        {
            // The configured printer name must exactly match an installed printer. If it does not,
            // the user can open the options form, and the caller returns whether or not the user
            // does.
            foreach (String printerName in PrinterSettings.InstalledPrinters)//az összes nyomtató közt
            {
                // String equality is ordinal and case-sensitive, so a configured name that differs
                // from the installed one only in letter case is treated as a missing printer.
                if (printerName == Settings.Printer.Name)//benne van e a szerinti
                    return true;
            }
            if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                // The options form here opens with 3, while lockInvoice opens it with 2.
                optionsForm optionsWin = new optionsForm(3);
                optionsWin.ShowDialog(this);
                optionsWin.BringToFront();
                optionsWin.Activate();
                Cursor.Current = Cursors.Default;
            }
            return false;
        }

        /// <summary>
        /// Prints the locked invoice and keeps printcount on the row, and its copy in the database,
        /// equal to the number of copies that went to the printer.
        /// </summary>
        private void print()
        {
            // Only locked invoices can be printed. Preview has no such check.
            if (!locked)
            {
                MessageBox.Show("Nyomtatni csak lezárt számlát lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!printerInstalled())
                return;

            // Precondition for the test below: the invoices row must exist and hold an integer
            // printcount, because int.Parse runs on its string form.
            int printcount = Settings.Invoice.Copies;
            // An invoice with no printed copies uses the default copy count from the settings. For
            // a reprint, the user is asked for the number of copies, and anything other than Yes
            // cancels printing.
            if (int.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["printcount"].ToString()) > 0)
            {
                PrintCopiesDialog inputDialog = new PrintCopiesDialog();

                // Only Yes takes the dialog's copy count. Closing the dialog any other way prints
                // nothing and leaves printcount unchanged.
                if (inputDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
                    printcount = inputDialog.copies;
                else return;
            }

            // Each copy raises the count and saves it before that copy is printed, as
            // MultiPrinter does. A failed print lowers the count and saves it again.
            for (int i = 0; i < printcount; i++)
            {
                // Worked example: printcount 0 and 2 copies. The first pass writes 1 and prints,
                // the second writes 2 and prints, and the label ends as "Nyomtatva: 2 pld.". If
                // the second print throws, the count drops back to 1 and that value is written
                // again.
                invoiceDataSet.Tables["invoices"].Rows[0]["printcount"] = int.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["printcount"].ToString()) + 1;
                // A return value of -1 or lower counts as a failed write; in that case nothing is
                // printed for this copy.
                if (DB.Interface.writeInvoice(invoiceDataSet, "", false) > -1)
                {
                    pDocumentPrinter printerDocument = new pDocumentPrinter(new PrintEngine.Documents.invoice(invoiceDataSet, itemsDataSet, Settings.Business, Settings.Invoice), Settings.Printer);
                    try
                    {
                        printerDocument.Print();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        invoiceDataSet.Tables["invoices"].Rows[0]["printcount"] = int.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["printcount"].ToString()) - 1;
                        DB.Interface.writeInvoice(invoiceDataSet, "", false);
                    }
                }
                else
                {
                    // When the write fails, the count is lowered only in memory and the loop goes
                    // on to the next copy.
                    MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    invoiceDataSet.Tables["invoices"].Rows[0]["printcount"] = int.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["printcount"].ToString()) - 1;
                }

                // The label is refreshed after every copy. A count of exactly "0" shows the
                // not-printed text; any other value shows the count followed by the copy suffix.
                if (invoiceDataSet.Tables["invoices"].Rows[0]["printcount"].ToString() == "0")
                    printCountLbl.Text = "Nyomtatva: nem";
                else printCountLbl.Text = "Nyomtatva: " + invoiceDataSet.Tables["invoices"].Rows[0]["printcount"].ToString() + " pld.";
            }
        }

        /// <summary>
        /// Shows a print preview without locking or saving anything. printcount is changed only for
        /// the time the dialog is open.
        /// </summary>
        private void preview()
        {
            if (!printerInstalled())
                return;
            // Outside edit mode the form's fields go through writeInvoiceToDataSet before the
            // document object is built from invoiceDataSet.
            if (!editMode)
            {
                writeInvoiceToDataSet();
            }
            // The count is raised by one so the previewed document gets the value a real print
            // would write. Example: 0 becomes 1 for the preview and is set back to 0 once the
            // dialog closes. The raised value is never written to the database.
            invoiceDataSet.Tables["invoices"].Rows[0]["printcount"] = int.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["printcount"].ToString()) + 1;
            CustomPrintPreview printPreview = new CustomPrintPreview(new pDocumentPrinter(new PrintEngine.Documents.invoice(invoiceDataSet, itemsDataSet, Settings.Business, Settings.Invoice), Settings.Printer), false);
            printPreview.ShowDialog(this);
            // The preview dialog is disposed straight away, and the same print document is not
            // reused by a later call.
            printPreview.Dispose();
            invoiceDataSet.Tables["invoices"].Rows[0]["printcount"] = int.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["printcount"].ToString()) - 1;
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            print();
        }

        private void previewBtn_Click(object sender, EventArgs e)
        {
            preview();
        }

        #region events
        private void currencyBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //megnézem mi a jelenlegi pénznem, ahhoz képest kell átszámolni
            double oldvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"]);
            // Each currency row's value is what one unit is worth in HUF. Both the old and the
            // newly chosen ISO codes must have a row, because Select(...)[0] needs a match.
            String oldIsoName = (currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["name"]).ToString();
            double newvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);//HUF
            // Example: 100 at EUR = 400 converted to HUF = 1 gives 100 * (400 / 1) = 40000. Going
            // back from HUF to EUR gives 40000 * (1 / 400) = 100.
            DateTime newValueLastUpdate = Convert.ToDateTime(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"]);//átállított pénznem utolsó dátuma

            // Both arrays are indexed by row position, deleted rows included. Those slots stay 0,
            // so the write-back and the rollback loops below can use the same indexes.
            double[] olditemprices = new double[itemsDataSet.Tables["items"].Rows.Count];//tételek régi árai
            double[] itemprices = new double[itemsDataSet.Tables["items"].Rows.Count];//tételek új árai
            //számítás
            for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
            {
                if (itemsDataSet.Tables["items"].Rows[i].RowState != DataRowState.Deleted)
                {
                    olditemprices[i] = Convert.ToDouble(itemsDataSet.Tables["items"].Rows[i]["productprice"]);
                    try
                    {
                        itemprices[i] = Convert.ToDouble(itemsDataSet.Tables["items"].Rows[i]["productprice"]) * (oldvalue / newvalue);
                        // Each converted price must stay within ±999999999.99. The first one
                        // outside that range stops the handler before any row or the grid has been
                        // changed.
                        if (itemprices[i] > 999999999.99 || itemprices[i] < -999999999.99)
                        {
                            MessageBox.Show("Az árakat az kiválasztott pénznemre átváltva egy vagy több ár magasabb a program által megengedettnél, ezért művelet nem hajtható végre.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Setting Text puts the combo box back on the previous currency by its
                            // display name, so the selection again matches the prices in the rows.
                            currencyBox.Text = oldIsoName;
                            return;
                        }
                    }
                    catch (OverflowException)
                    {
                        currencyBox.Text = oldIsoName;
                        return;
                    }
                }
            }
            //végén a dataset-be beírom az eredményt
            itemsView.Rows.Clear();
            // The grid was cleared above and is rebuilt from the live rows in row order, each row
            // now holding its converted price.
            for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
            {
                if (itemsDataSet.Tables["items"].Rows[i].RowState != DataRowState.Deleted)
                {
                    itemsDataSet.Tables["items"].Rows[i]["productprice"] = itemprices[i];
                    addNewItem(itemsDataSet.Tables["items"].Rows[i]);
                }
            }
            // The second flag is true for any index other than 0, including -1 (no pay method). If
            // the totals cannot be calculated, the old prices, the grid and the currency are all
            // restored.
            if (!Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
            {// kiírjuk hogy nem sikerült: (nem pontos)
                //visszécseréljük
                itemsView.Rows.Clear();
                for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
                {
                    if (itemsDataSet.Tables["items"].Rows[i].RowState != DataRowState.Deleted)
                    {
                        itemsDataSet.Tables["items"].Rows[i]["productprice"] = olditemprices[i];
                        addNewItem(itemsDataSet.Tables["items"].Rows[i]);
                    }
                }
                // The combo box is put back before the totals are recalculated, so the HUF test in
                // the call below uses the restored currency.
                currencyBox.Text = oldIsoName;
                Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            }
            else
            {
                setDirty();
                // oldSelectedCurrency changes only after a conversion succeeds, so the next change
                // converts from the currency the prices are actually in.
                oldSelectedCurrency = currencyBox.SelectedValue.ToString();
                //árfolyam kiírása ha nem forint:
                if (currencyBox.SelectedValue.ToString() == "HUF")
                {
                    // HUF needs no exchange rate, so the rate button is cleared and disabled.
                    errorToolTip.SetToolTip(exchangeRateBtn, "");
                    exchangeRateBtn.Image = null;
                    exchangeRateBtn.Text = "";
                    exchangeRateBtn.Enabled = false;
                }
                else
                {
                    exchangeRateBtn.Enabled = true;
                    // Only the date part is compared. A rate updated at any time today counts as
                    // current, and anything older gets the "old data" tooltip and the busy image.
                    if (newValueLastUpdate.Date < DateTime.Now.Date)//ha nem mai dátum
                    {
                        errorToolTip.SetToolTip(exchangeRateBtn, "Régi adat");
                        exchangeRateBtn.Image = global::Szamlazo.Properties.Resources.busy;
                    }
                    else
                    {
                        errorToolTip.SetToolTip(exchangeRateBtn, "");
                        exchangeRateBtn.Image = null;
                    }
                    // Example label: "1 EUR = 400 HUF". newvalue is formatted with the current
                    // culture's number format.
                    exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + newvalue + " HUF";
                }
            }
        }

        private void foreignBox_CheckedChanged(object sender, EventArgs e)
        {
            // isForeign is set before the rows are recalculated, because calculatePricesInDataSet
            // is called with each row right after.
            isForeign = foreignBox.Checked;
            foreach (DataRow itemRow in itemsDataSet.Tables["items"].Rows)
            {
                // Deleted rows cannot be read, so they are left out.
                if (itemRow.RowState == DataRowState.Deleted) continue;
                // A false result means a row's gross amount with tax went over the allowed
                // maximum. The message is shown and the checkbox and flag are switched back.
                if (!calculatePricesInDataSet(itemRow, false))
                {
                    MessageBox.Show("Az egyik tétel bruttó összege az áfával együtt magasabb, mint a program által megengedett maximum.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    foreignBox.Checked = !foreignBox.Checked;
                    isForeign = !isForeign;
                    return;
                }
            }
            // The grid is rebuilt only after every live row has recalculated successfully.
            itemsView.Rows.Clear();
            foreach (DataRow itemRow in itemsDataSet.Tables["items"].Rows)
            {
                if (itemRow.RowState != DataRowState.Deleted)
                    addNewItem(itemRow);
            }
            Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            // Foreign invoices keep their tax percentages: the column is read-only while isForeign
            // is true.
            taxpercentage.ReadOnly = isForeign;
            setDirty();
        }

        /// <summary>
        /// Átváltja a tételeket az árfolyam alapján
        /// </summary>
        private void exchangeRateBtn_Click(object sender, EventArgs e)
        {
            // oldvalue is the stored rate of oldSelectedCurrency, which after a successful
            // currency change is the currency shown in currencyBox. The prices are rescaled by the
            // ratio of the stored rate to the entered rate.
            double oldvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"]);
            (currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["name"]).ToString();
            double newvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);//HUF

            SetExchangeRateForm exchangeRateForm = new SetExchangeRateForm(currencyBox.SelectedValue.ToString(), newvalue);
            // The dialog is disposed on both paths. Cancelling leaves the prices and the stored
            // rate as they were.
            if (exchangeRateForm.ShowDialog(this) == DialogResult.OK) newvalue = exchangeRateForm.ExchangeRate;
            else { exchangeRateForm.Dispose(); return; }
            exchangeRateForm.Dispose();

            double[] olditemprices = new double[itemsDataSet.Tables["items"].Rows.Count];
            double[] itemprices = new double[itemsDataSet.Tables["items"].Rows.Count];
            for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
            {
                if (itemsDataSet.Tables["items"].Rows[i].RowState != DataRowState.Deleted)
                {
                    olditemprices[i] = Convert.ToDouble(itemsDataSet.Tables["items"].Rows[i]["productprice"]);
                    try
                    {
                        // Example: stored rate 400, entered rate 410. A price of 100 becomes 100 *
                        // (400 / 410) ≈ 97.56.
                        itemprices[i] = Convert.ToDouble(itemsDataSet.Tables["items"].Rows[i]["productprice"]) * (oldvalue / newvalue);

                        // Out-of-range prices stop the handler before any row is changed, and the
                        // currency row keeps its old rate.
                        if (itemprices[i] > 999999999.99 || itemprices[i] < -999999999.99)
                        {
                            MessageBox.Show("Az árakat az kiválasztott pénznemre átváltva egy vagy több ár magasabb a program által megengedettnél, ezért művelet nem hajtható végre.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    catch (OverflowException)
                    {
                        return;
                    }
                }
            }
            itemsView.Rows.Clear();
            for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
            {
                if (itemsDataSet.Tables["items"].Rows[i].RowState != DataRowState.Deleted)
                {
                    itemsDataSet.Tables["items"].Rows[i]["productprice"] = itemprices[i];
                    addNewItem(itemsDataSet.Tables["items"].Rows[i]);
                }
            }

            // Same rollback as for a currency change, except that the selected currency is never
            // touched here.
            if (!Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
            {
                itemsView.Rows.Clear();
                for (int i = 0; i < itemsDataSet.Tables["items"].Rows.Count; i++)
                {
                    if (itemsDataSet.Tables["items"].Rows[i].RowState != DataRowState.Deleted)
                    {
                        itemsDataSet.Tables["items"].Rows[i]["productprice"] = olditemprices[i];
                        addNewItem(itemsDataSet.Tables["items"].Rows[i]);
                    }
                }
                Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            }
            else
            {
                // The new rate and the current time are stored only when the totals succeed.
                // Because lastupdate is now today, the old-data marker is cleared right below.
                currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"] = newvalue;//set
                currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"] = DateTime.Now;//lastupdate
                errorToolTip.SetToolTip(exchangeRateBtn, "");
                exchangeRateBtn.Image = null;
                exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + newvalue + " HUF";
                setDirty();
            }
        }

        private void noPayMethodBtn_Click(object sender, EventArgs e)
        {
            // SelectedIndex -1 clears the choice. In the totals call below, -1 != 0 evaluates to
            // true, just like any selected method other than the first.
            payMethodBox.SelectedIndex = -1;
            setDirty();
            Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
        }

        private void payDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // The checked state of payDatePicker and atsightBox is kept opposite. The guard stops
            // the two handlers from looping: once the values differ, the other handler finds
            // nothing to change.
            if (atsightBox.Checked == payDatePicker.Checked) atsightBox.Checked = !payDatePicker.Checked;
            setDirty();
        }

        private void atsightBox_CheckedChanged(object sender, EventArgs e)
        {
            // Example: if both are checked, payDatePicker is unchecked. Its ValueChanged handler
            // then finds the two states different and changes nothing, only marking the form
            // dirty.
            if (payDatePicker.Checked == atsightBox.Checked) payDatePicker.Checked = !atsightBox.Checked;
            setDirty();
        }

        private void completeDatePicker_ValueChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        private void navDataBtn_Click(object sender, EventArgs e)
        {
            // The clauses are saved with the invoice, so a change marks the form dirty.
            string oldValue = navEditor.Value;
            navEditor.ShowDialog(this);
            // Only a change in the editor's string value marks the form dirty. Editing the text
            // back to what it was counts as no change.
            if (navEditor.Value != oldValue)
                setDirty();
        }

        private void invoiceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When closing is handled elsewhere (forceclose or a global restart), the form closes
            // without any prompt.
            if (forceclose || Globals.ForceRestart)//ha kezelve van máshol a bezárás
                return;
            // A locked invoice is never prompted for saving. For an unlocked one, No closes
            // without saving. Yes closes only if the save succeeds. Cancel keeps the form open.
            if (!locked)
            {
                // An unlocked invoice with no unsaved changes closes without a prompt.
                if (isDirty)
                {
                    switch (MessageBox.Show("El kívánja menteni bezárás előtt a szerkesztett számlát? A nem mentett változtatások elvesznek.", "Mentés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (!save())
                                e.Cancel = true;
                            return;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            return;
                    }
                }
            }
        }

        private void invoiceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The helper forms may never have been created, or may already be disposed. Only ones
            // that still exist are disposed when the invoice form closes.
            if (partnerForm != null && !partnerForm.IsDisposed) partnerForm.Dispose();
            if (productForm != null && !productForm.IsDisposed) productForm.Dispose();
            if (addForm != null && !addForm.IsDisposed) addForm.Dispose();
            if (commentForm != null && !commentForm.IsDisposed) commentForm.Dispose();
        }

        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void EnterPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter as handled stops the control from receiving the character, so it does
            // nothing in the fields this handler is attached to.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        private void helpBtn_ButtonClick(object sender, EventArgs e)
        {
            // The help file is looked up in the Doc folder under the application's startup path
            // and opened at a keyword-index entry.
            Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", HelpNavigator.KeywordIndex, "számla");
        }

        private void optionsBtn_ButtonClick(object sender, EventArgs e)
        {
            Util.HandleForm(new optionsForm(0), this);
        }

        private void resetBtn_ButtonClick(object sender, EventArgs e)
        {
            DialogResult result;
            // A locked invoice is reset without asking. For an unlocked one, Cancel or a failed
            // draft save stops the reset.
            if (!locked)
            {
                result = MessageBox.Show("El kívánja menteni piszkozatként a jelenlegi számlát?", "Megerősítés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel) return;
                if (result == DialogResult.Yes)
                {
                    if (!save()) return;
                }
            }
            // The grid and the items data set are replaced together.
            // SetItemsDataSetTableAndColumns rebuilds the "items" table that every handler here
            // looks up by name, so the totals call below has a table to read.
            itemsView.Rows.Clear();
            itemsDataSet = new DataSet();//tételek nukkolása
            Document.SetItemsDataSetTableAndColumns(itemsDataSet);
            // The invoice data set is left with no tables until one is written again.
            invoiceDataSet = new DataSet();

            Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);

            formSubTitle.Text = "Új számla";
            codeBox.Text = "";
            nameBox.Text = "";
            countryBox.Text = "Magyarország";
            areaBox.Text = "";
            cityBox.Text = "";
            addressBox.Text = "";
            // Masks are reset to the domestic tax-number format before the text is cleared.
            taxnumBox.Mask = "00000000-0-00";
            taxnumBox.Text = "";
            gtaxnumBox.Mask = "00000000-0-00";
            gtaxnumBox.Text = "";
            bankBox.Text = "";
            swiftBox.Text = "";
            ibanBox.Text = "";
            ban1Box.Text = "";
            ban2Box.Text = "";
            ban3Box.Text = "";
            eutaxnumBox.Text = "";
            invoiceDatePicker.Value = DateTime.Now;
            completeDatePicker.Value = DateTime.Now;
            payDatePicker.Value = DateTime.Now;
            bilanguageBox.Checked = false;
            ordernumBox.Text = "";
            paidBox.Checked = false;
            // The currency and oldSelectedCurrency go back to HUF together, so the next currency
            // change converts from HUF.
            currencyBox.SelectedValue = "HUF";
            oldSelectedCurrency = "HUF";
            exchangeRateBtn.Text = "";
            exchangeRateBtn.Image = null;
            foreignBox.Checked = false;
            isForeign = false;
            stockTransfer = true;
            deliverynum = "";
            version = 1;
            // A new clause editor replaces the old one and starts from the default clauses in the
            // settings.
            navEditor = new navEditorForm("Záradékok", "1");
            navEditor.Groups = new System.Collections.Generic.List<string>() { "szla" };
            navEditor.Value = Settings.DefaultNavJson;
            printCountLbl.Text = "Nyomtatva: nem";
            priceBox.Text = taxBox.Text = totalPriceBox.Text = String.Format("{0:0.00}", 0);
            commentBox.Text = "";
            // editMode and locked are cleared, so the blank form behaves like a new, editable,
            // unlocked invoice.
            editMode = false;
            locked = false;
            setEditable(true);
            // This has to run last. Several assignments above raise change handlers that call
            // setDirty, such as the comment text and the bilingual checkbox.
            setUnDirty();
        }

        private void setDirty()
        {
            // The title gets exactly one "*", however many changes are made.
            if (!isDirty)//ha nem volt eddig
            {
                isDirty = true;
                this.Text += "*";
            }
        }

        private void setUnDirty()
        {
            if (isDirty)
            {
                isDirty = false;
                // TrimEnd removes every trailing '*' from the title, not just the one setDirty
                // added.
                this.Text = this.Text.TrimEnd("*".ToCharArray());
            }
        }

        /// <summary>
        /// Hidden debug button "items": lists each grid cell of the selected line next to the
        /// matching data row value so the two can be compared.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (itemsView.SelectedRows.Count > 0)
            {
                // The selected grid line's entryid must match a row in the items table, because
                // Select(...)[0] is taken without a check.
                DataRow dRow = itemsDataSet.Tables["items"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString())[0];
                string s = "";
                s += "id " + itemsView.SelectedRows[0].Cells["pid"].Value + " - " + dRow["productid"] + "\n";
                s += "unit: " + itemsView.SelectedRows[0].Cells["unit"].Value + " - " + dRow["productunit"] + "\n";
                s += "quantity: " + itemsView.SelectedRows[0].Cells["quantity"].Value + " - " + dRow["productquantity"] + "\n";
                s += "netto price: " + itemsView.SelectedRows[0].Cells["price"].Value + " - " + dRow["productprice"] + "\n";
                s += "brutto price: " + itemsView.SelectedRows[0].Cells["taxprice"].Value + " - " + dRow["producttaxprice"] + "\n";
                s += "netto value: " + itemsView.SelectedRows[0].Cells["value"].Value + " - " + dRow["productvalue"] + "\n";
                s += "brutto value: " + itemsView.SelectedRows[0].Cells["subtotal"].Value + " - " + dRow["productsubtotal"] + "\n";
                s += "tax percentage: " + itemsView.SelectedRows[0].Cells["taxpercentage"].Value + " - " + dRow["producttax"] + "\n";
                s += "tax name: " + itemsView.SelectedRows[0].Cells["taxpercentage"].FormattedValue + " - " + dRow["producttaxname"] + "\n";
                s += "tax value: " + itemsView.SelectedRows[0].Cells["taxvalue"].Value + " - " + dRow["producttaxvalue"] + "\n";
                // The quantity cell is cast to NumericCell to read its Maximum; the cast throws if
                // that cell is of another type.
                s += "quantity maxvalue: " + ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum + "\n";
                s += "\nfactorynums: " + dRow["productfactorynums"] + "\n";
                s += "factorynum: " + itemsView.SelectedRows[0].Cells["factorynum"].Value + " - " + dRow["productfactorynum"] + "\n";
                s += "\ncomment: " + dRow["productcomment"] + "\n";

                MessageBox.Show(s);
            }
        }

        /// <summary>
        /// Hidden debug button "invoice": lists the columns of the invoice row.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // Reads nothing after a reset, because the invoice data set then has no tables.
            if (invoiceDataSet.Tables.Count > 0 && invoiceDataSet.Tables["invoices"].Rows.Count > 0)
            {
                string s = "";
                foreach (DataColumn column in invoiceDataSet.Tables["invoices"].Columns)
                    s += column.ColumnName + ": " + invoiceDataSet.Tables["invoices"].Rows[0][column] + "\n";
                MessageBox.Show(s);
            }
        }

        private void commentBox_TextChanged(object sender, EventArgs e)
        {
            int charFit, linesFilled;
            // Count the number of characters that can be fit in the given bounds
            Util.MeasureString(commentBox.Text, new System.Drawing.Font("Arial", 8.0f, FontStyle.Regular), new SizeF(661, 400), out linesFilled, out charFit);

            // If the string exceeds this number when any text is added, cancel it
            if (commentBox.Text.Length > charFit)
            {
                // Remove the extra text and replace the caret at the end
                int selStart = commentBox.SelectionStart;
                int selLength = commentBox.SelectionLength;
                // Setting Text inside this handler raises TextChanged again. On that pass the text
                // already fits, so it is not cut a second time and the handler only marks the form
                // dirty.
                commentBox.Text = commentBox.Text.Substring(0, charFit);
                // The caret and selection are put back where they were before the cut, rather than
                // jumping to the start.
                commentBox.SelectionStart = selStart;
                commentBox.SelectionLength = selLength;
                commentBox.ScrollToCaret();
            }
            setDirty();
        }

        private void commentTemplatesBtn_Click(object sender, EventArgs e)
        {
            // The template picker is created on first use and kept, so later clicks reuse the same
            // form until the invoice form closes.
            if (commentForm == null)
                commentForm = new SelectCommentForm(CommentType.DocumentComment);
            if (commentForm.ShowDialog(this) == DialogResult.OK)
            {
                // A line break is added only when there is already text, so the first template
                // starts at the top of an empty box.
                if (commentBox.TextLength > 0)
                    commentBox.AppendText("\r\n");
                // AppendText raises TextChanged, so appended templates are subject to the same
                // length limit and also mark the form dirty.
                commentBox.AppendText(commentForm.SelectedComment);
            }
        }

        private void editCommentBtn_Click(object sender, EventArgs e)
        {
            // The editor gets the same 661 by 400 area as the length check in
            // commentBox_TextChanged.
            TextEditorDialog commentWin = new TextEditorDialog("Számla megjegyzések szerkesztése", "Itt adhatja meg a számlára kerülő megjegyzést.", commentBox.Text, true, 661, 400, "");
            if (commentWin.ShowDialog(this) == DialogResult.OK)
                commentBox.Text = commentWin.edittext;
            commentWin.Dispose();
        }

        private void bilanguageBox_CheckedChanged(object sender, EventArgs e)
        {
            // The engname column is visible only while bilingual output is checked.
            engname.Visible = bilanguageBox.Checked;
            // Toggling bilingual output counts as an edit even though only a grid column's
            // visibility changes here.
            setDirty();
        }

        #endregion
    }
}
