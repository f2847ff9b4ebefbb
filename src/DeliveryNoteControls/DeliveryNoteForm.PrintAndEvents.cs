/*
 * Prints and previews a delivery note, and handles the form's currency, foreign-flag, comment,
 * reset and closing events. Printing needs a locked note and an installed printer whose name
 * matches Settings.Printer.Name. Each copy raises printcount, saves the note with
 * DB.Interface.writeDeliveryNote, then prints it with oldDeliverynotePrinter, and takes the count
 * back if a step fails. Changing the currency and setting an exchange rate both scale every live
 * item's productprice by oldvalue/newvalue, rebuild itemsView with addNewItem and recompute totals
 * with Document.calculatePrices, putting the old prices back if that fails. Unsaved changes are
 * tracked by isDirty and a "*" on the title, which closing and reset check.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ExcelLibrary.SpreadSheet;
using Szamlazo.SharedControls;
using Szamlazo.InvoiceControls;
using System.Drawing.Printing;
using Szamlazo.PrintEngine;

namespace Szamlazo.DeliveryNoteControls
{
    public partial class DeliveryNoteForm : ExtendedForm
    {
        /// <summary>
        /// Prints the stored note as many times as chosen. Every copy is counted, saved and printed
        /// in turn, so the saved printcount follows the copies that got through.
        /// </summary>
        private void print()
        {
            // Only a locked note may be printed: show a warning and stop before touching any
            // printer or counter.
            if (!locked)
            {
                MessageBox.Show("Nyomtatni csak lezárt bizonylatot lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The configured printer must be among the installed printers, matched by exact name.
            bool PrinterOK = false;
            foreach (String printerName in PrinterSettings.InstalledPrinters)//az összes nyomtató közt
            {
                if (printerName == Settings.Printer.Name)//benne van e a szerinti
                {
                    PrinterOK = true;
                    break;
                }
            }
            if (!PrinterOK)
            {
                // Whether or not the user opens the options form, print returns without printing,
                // so printing has to be started again afterwards.
                if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    optionsForm optionsWin = new optionsForm(3);
                    optionsWin.ShowDialog(this);
                    optionsWin.BringToFront();
                    optionsWin.Activate();
                    Cursor.Current = Cursors.Default;
                }
                return;
            }
            // First print uses the default copy count without asking. Once printcount is above 0,
            // PrintCopiesDialog decides, and only a Yes result goes on. Example: Copies 2 and
            // printcount 0 prints 2 copies at once; printcount 1 asks first.
            int printcount = Settings.DeliveryNote.Copies;
            if (int.Parse(deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) > 0)
            {
                PrintCopiesDialog inputDialog = new PrintCopiesDialog();

                if (inputDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
                    printcount = inputDialog.copies;
                else return;
            }

            // Example: printcount 1 and 2 copies that both succeed leave printcount at 3.
            for (int i = 0; i < printcount; i++)
            {
                // The counter is raised in the dataset before the write, so the saved record
                // already counts this copy.
                deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"] = int.Parse(deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) + 1;
                // A return value above -1 counts as a successful save, and only then is the
                // document built and printed.
                if (DB.Interface.writeDeliveryNote(deliveryDataSet, "", false) > -1)
                {
                    // A fresh printer document is built for each copy from the current datasets
                    // and settings, so it shows the count just saved.
                    oldDeliverynotePrinter printerDocument = new oldDeliverynotePrinter(deliveryDataSet, itemsDataSet, Settings.Business, Settings.Printer, Settings.DeliveryNote);
                    try
                    {
                        printerDocument.Print();
                    }
                    catch (Exception)
                    {
                        // A print exception undoes this copy's increment and saves again, so the
                        // stored count does not include the failed copy.
                        MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"] = int.Parse(deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) - 1;
                        DB.Interface.writeDeliveryNote(deliveryDataSet, "", false);
                    }
                }
                else
                {
                    // When the save itself fails, the increment is undone only in memory; nothing
                    // is written again.
                    MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"] = int.Parse(deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) - 1;
                }

                // The label is refreshed after every copy; a count of "0" reads as not printed.
                if (deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"].ToString() == "0")
                    printCountLbl.Text = "Nyomtatva: nem";
                else printCountLbl.Text = "Nyomtatva: " + deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"].ToString() + " példány";
            }
        }

        /// <summary>
        /// Shows a preview using the same printer check as print, but it does not require a locked
        /// note and never saves anything.
        /// </summary>
        private void preview()
        {
            bool PrinterOK = false;
            foreach (String printerName in PrinterSettings.InstalledPrinters)//az összes nyomtató közt
            {
                if (printerName == Settings.Printer.Name)//benne van e a szerinti
                {
                    PrinterOK = true;
                    break;
                }
            }
            if (!PrinterOK)
            {
                if (MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    optionsForm optionsWin = new optionsForm(3);
                    optionsWin.ShowDialog(this);
                    optionsWin.BringToFront();
                    optionsWin.Activate();
                    Cursor.Current = Cursors.Default;
                }
                return;
            }
            // Outside edit mode writeDeliveryNoteToDataSet runs first, before the preview reads
            // deliveryDataSet.
            if (!editMode)
            {
                writeDeliveryNoteToDataSet();
            }
            // printcount is raised only for the time the preview is open, so the preview shows the
            // count the next copy would carry. Example: 2 becomes 3 during the preview and goes
            // back to 2 after it closes.
            deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"] = int.Parse(deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) + 1;
            CustomPrintPreview printPreview = new CustomPrintPreview(new oldDeliverynotePrinter(deliveryDataSet, itemsDataSet, Settings.Business, Settings.Printer, Settings.DeliveryNote), false);
            printPreview.ShowDialog(this);
            deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"] = int.Parse(deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) - 1;
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            // All checks live in print, so the button only passes the call on.
            print();
        }

        private void previewBtn_Click(object sender, EventArgs e)
        {
            preview();
        }

        #region events
        /// <summary>
        /// Each currency row's "value" is its price in HUF, as shown on the button text below. Item
        /// prices are converted from oldSelectedCurrency to the chosen currency. Example: from HUF
        /// (1) to a currency worth 400, a price of 8000 becomes 8000 * 1 / 400 = 20. Each Select is
        /// indexed at [0], so a row must exist for both ISO codes.
        /// </summary>
        private void currencyBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //megnézem mi a jelenlegi pénznem, ahhoz képest kell átszámolni
            double oldvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"]);
            String oldIsoName = (currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["name"]).ToString();
            double newvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);//HUF
            DateTime newValueLastUpdate = Convert.ToDateTime(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"]);//átállított pénznem utolsó dátuma

            // The arrays have one slot per row, deleted rows included, so their indexes match
            // Rows; slots for deleted rows stay 0 and are never written back.
            double[] olditemprices = new double[itemsDataSet.Tables["deliveryitems"].Rows.Count];//tételek régi árai
            double[] itemprices = new double[itemsDataSet.Tables["deliveryitems"].Rows.Count];//tételek új árai
            //számítás
            for (int i = 0; i < itemsDataSet.Tables["deliveryitems"].Rows.Count; i++)
            {
                if (itemsDataSet.Tables["deliveryitems"].Rows[i].RowState != DataRowState.Deleted)
                {
                    olditemprices[i] = Convert.ToDouble(itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"]);
                    try
                    {
                        itemprices[i] = Convert.ToDouble(itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"]) * (oldvalue / newvalue);
                        // Any single converted price outside ±999999999.99 aborts the whole change
                        // and resets the combo text. Nothing has been written yet, because prices
                        // are only stored in the second loop.
                        if (itemprices[i] > 999999999.99 || itemprices[i] < -999999999.99)
                        {
                            MessageBox.Show("Az árakat az kiválasztott pénznemre átváltva egy vagy több ár magasabb a program által megengedettnél, ezért művelet nem hajtható végre.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            currencyBox.Text = oldIsoName;
                            return;
                        }
                    }
                    catch (OverflowException)
                    {
                        // An overflow is handled the same way: the combo text is reset and no
                        // price is changed.
                        currencyBox.Text = oldIsoName;
                        return;
                    }
                }
            }
            //végén a dataset-be beírom az eredményt
            itemsView.Rows.Clear();
            // The second pass writes every converted price and rebuilds the grid row by row, so
            // either all live items are converted or none are.
            for (int i = 0; i < itemsDataSet.Tables["deliveryitems"].Rows.Count; i++)
            {
                if (itemsDataSet.Tables["deliveryitems"].Rows[i].RowState != DataRowState.Deleted)
                {
                    itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"] = itemprices[i];
                    addNewItem(itemsDataSet.Tables["deliveryitems"].Rows[i]);
                }
            }
            // If the totals cannot be computed in the new currency, the old prices are written
            // back, the grid is rebuilt, the combo text is reset and the totals are computed again
            // from the restored prices.
            if (!Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox))
            {// kiírjuk hogy nem sikerült: (nem pontos)
                //visszécseréljük
                itemsView.Rows.Clear();
                for (int i = 0; i < itemsDataSet.Tables["deliveryitems"].Rows.Count; i++)
                {
                    if (itemsDataSet.Tables["deliveryitems"].Rows[i].RowState != DataRowState.Deleted)
                    {
                        itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"] = olditemprices[i];
                        addNewItem(itemsDataSet.Tables["deliveryitems"].Rows[i]);
                    }
                }
                currencyBox.Text = oldIsoName;
                Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox);
            }
            else
            {
                // oldSelectedCurrency is updated only on success, because the next conversion uses
                // it as the source rate; updating it on failure would convert from the wrong
                // currency.
                setDirty();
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
                    // Only the date part is compared, so a rate updated earlier today is not
                    // marked as old.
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
                    // Example button text: "1 EUR = 400 HUF".
                    exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + newvalue + " HUF";
                }
            }
        }

        private void foreignBox_CheckedChanged(object sender, EventArgs e)
        {
            // isForeign is set before the rows are recalculated and is changed back together with
            // the checkbox if any row fails.
            isForeign = foreignBox.Checked;
            foreach (DataRow itemRow in itemsDataSet.Tables["deliveryitems"].Rows)
            {
                // The first row whose gross amount goes over the limit stops the loop. Rows
                // already recalculated are redone when the checkbox is flipped back, because
                // setting Checked raises CheckedChanged again with the restored value.
                if (!calculatePricesInDataSet(itemRow, false))
                {
                    MessageBox.Show("Az egyik tétel bruttó összege az áfával együtt magasabb, mint a program által megengedett maximum.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    foreignBox.Checked = !foreignBox.Checked;
                    isForeign = foreignBox.Checked;
                    return;
                }
            }
            // The grid is rebuilt only after every row has been recalculated, and deleted rows are
            // skipped.
            itemsView.Rows.Clear();
            foreach (DataRow itemRow in itemsDataSet.Tables["deliveryitems"].Rows)
            {
                if (itemRow.RowState != DataRowState.Deleted)
                    addNewItem(itemRow);
            }
            Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox);
            // Foreign notes keep the tax percentage column read-only.
            taxpercentage.ReadOnly = isForeign;
            setDirty();
        }

        /// <summary>
        /// Átváltja a tételeket az árfolyam alapján
        /// </summary>
        private void exchangeRateBtn_Click(object sender, EventArgs e)
        {
            // Lets the user set a new rate for the currently selected currency and rescales the
            // item prices to match. After a successful currency change oldSelectedCurrency equals
            // the selection, so the ratio is old rate / new rate. Example: a rate of 400 changed
            // to 410 turns a price of 20 into 20 * 400 / 410 ≈ 19.51.
            double oldvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"]);
            (currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["name"]).ToString();
            double newvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);//HUF

            // The dialog starts with the current rate. Cancelling disposes it and returns with no
            // change.
            SetExchangeRateForm exchangeRateForm = new SetExchangeRateForm(currencyBox.SelectedValue.ToString(), newvalue);
            if (exchangeRateForm.ShowDialog(this) == DialogResult.OK) newvalue = exchangeRateForm.ExchangeRate;
            else { exchangeRateForm.Dispose(); return; }
            exchangeRateForm.Dispose();

            double[] olditemprices = new double[itemsDataSet.Tables["deliveryitems"].Rows.Count];
            double[] itemprices = new double[itemsDataSet.Tables["deliveryitems"].Rows.Count];
            for (int i = 0; i < itemsDataSet.Tables["deliveryitems"].Rows.Count; i++)
            {
                if (itemsDataSet.Tables["deliveryitems"].Rows[i].RowState != DataRowState.Deleted)
                {
                    olditemprices[i] = Convert.ToDouble(itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"]);
                    try
                    {
                        itemprices[i] = Convert.ToDouble(itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"]) * (oldvalue / newvalue);

                        // The same ±999999999.99 limit applies; an out-of-range price stops before
                        // any price is written.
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
            for (int i = 0; i < itemsDataSet.Tables["deliveryitems"].Rows.Count; i++)
            {
                if (itemsDataSet.Tables["deliveryitems"].Rows[i].RowState != DataRowState.Deleted)
                {
                    itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"] = itemprices[i];
                    addNewItem(itemsDataSet.Tables["deliveryitems"].Rows[i]);
                }
            }

            // If the totals fail, the old prices are restored and the stored rate is left as it
            // was.
            if (!Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox))
            {
                itemsView.Rows.Clear();
                for (int i = 0; i < itemsDataSet.Tables["deliveryitems"].Rows.Count; i++)
                {
                    if (itemsDataSet.Tables["deliveryitems"].Rows[i].RowState != DataRowState.Deleted)
                    {
                        itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"] = olditemprices[i];
                        addNewItem(itemsDataSet.Tables["deliveryitems"].Rows[i]);
                    }
                }
                Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox);
            }
            else
            {
                // Only on success is the new rate and the current time written to the in-memory
                // currencies table, which also clears the old-data marker.
                currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"] = newvalue;//set
                currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"] = DateTime.Now;//lastupdate
                errorToolTip.SetToolTip(exchangeRateBtn, "");
                exchangeRateBtn.Image = null;
                exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + newvalue + " HUF";
                setDirty();
            }
        }

        private void DeliveryNoteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing that is handled elsewhere skips the save prompt.
            if (forceclose || Globals.ForceRestart)//ha kezelve van máshol a bezárás
                return;
            if (!locked)
            {
                // Only an unlocked, modified note asks before closing. No falls through, and the
                // form closes without saving.
                if (isDirty)
                {
                    switch (MessageBox.Show("El kívánja menteni bezárás előtt a szerkesztett szállítólevelet? A nem mentett változtatások elvesznek.", "Mentés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // A failed save cancels the close, so no edits are lost.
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

        private void DeliveryNoteForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The helper forms may never have been created, so each is checked for null and
            // disposal before it is disposed.
            if (partnerForm != null && !partnerForm.IsDisposed) partnerForm.Dispose();
            if (productForm != null && !productForm.IsDisposed) productForm.Dispose();
            if (addForm != null && !addForm.IsDisposed)
                addForm.Dispose();
        }

        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void EnterPress(object sender, KeyPressEventArgs e)
        {
            // Enter key presses are marked as handled, so the control using this handler does not
            // process the Enter character.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        private void helpBtn_ButtonClick(object sender, EventArgs e)
        {
            // Opens manual.chm from the Doc folder under the application's startup path, at the
            // keyword index entry "számla".
            Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", HelpNavigator.KeywordIndex, "számla");
        }

        private void optionsBtn_ButtonClick(object sender, EventArgs e)
        {
            Util.HandleForm(new optionsForm(0), this);
        }

        private void resetBtn_ButtonClick(object sender, EventArgs e)
        {
            // An unlocked note may be saved as a draft first. Cancel, or a failed save, leaves
            // everything as it is; No discards it. A locked note resets without asking.
            DialogResult result;
            if (!locked)
            {
                result = MessageBox.Show("El kívánja menteni piszkozatként a jelenlegi szállítólevelet?", "Megerősítés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel) return;
                if (result == DialogResult.Yes)
                {
                    if (!save()) return;
                }
            }
            itemsView.Rows.Clear();
            // A new items DataSet gets its "deliveryitems" table from
            // Document.SetDeliveryItemsDataSetTableAndColumns, which calculatePrices below needs.
            itemsDataSet = new DataSet();//tételek nukkolása
            Document.SetDeliveryItemsDataSetTableAndColumns(itemsDataSet);
            // deliveryDataSet is replaced by an empty DataSet; no tables are created for it here.
            deliveryDataSet = new DataSet();

            Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox);

            formSubTitle.Text = "Új számla";
            codeBox.Text = "";
            nameBox.Text = "";
            countryBox.Text = "Magyarország";
            areaBox.Text = "";
            cityBox.Text = "";
            addressBox.Text = "";
            taxnumBox.Mask = "00000000-0-00";
            taxnumBox.Text = "";
            bankBox.Text = "";
            swiftBox.Text = "";
            ibanBox.Text = "";
            ban1Box.Text = "";
            ban2Box.Text = "";
            ban3Box.Text = "";
            eutaxnumBox.Text = "";
            deliveryDatePicker.Value = DateTime.Now;
            transportDatePicker.Value = DateTime.Now;
            bilanguageBox.Checked = false;
            ordernumBox.Text = "";
            invoiceNumBox.Text = "";
            // The selection and oldSelectedCurrency are reset together, so the next conversion
            // starts from HUF.
            currencyBox.SelectedValue = "HUF";
            oldSelectedCurrency = "HUF";
            errorToolTip.SetToolTip(exchangeRateBtn, "");
            exchangeRateBtn.Image = null;
            exchangeRateBtn.Text = "";
            exchangeRateBtn.Enabled = false;
            foreignBox.Checked = false;
            isForeign = false;
            printCountLbl.Text = "Nyomtatva: nem";
            // All three total boxes show 0.00.
            priceBox.Text = taxBox.Text = totalPriceBox.Text = String.Format("{0:0.00}", 0);
            commentBox.Text = "";
            // editMode false makes preview refresh the dataset from the fields again.
            editMode = false;
            setEditable(true);
            // setUnDirty comes last because the field resets above, such as clearing commentBox,
            // can call setDirty through their change handlers.
            setUnDirty();
        }

        /// <summary>
        /// Idempotent: the "*" is added to the title only on the first change.
        /// </summary>
        private void setDirty()
        {
            if (!isDirty)//ha nem volt eddig
            {
                isDirty = true;
                this.Text += "*";
            }
        }
        /// <summary>
        /// TrimEnd removes every trailing '*', not just one.
        /// </summary>
        private void setUnDirty()
        {
            if (isDirty)
            {
                isDirty = false;
                this.Text = this.Text.TrimEnd("*".ToCharArray());
            }
        }

        /// <summary>
        /// For the first selected grid row, shows each grid cell value next to the matching
        /// deliveryitems value, found by entryid, along with the quantity cell's maximum and the
        /// item's factory numbers and comment.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (itemsView.SelectedRows.Count > 0)
            {
                DataRow dRow = itemsDataSet.Tables["deliveryitems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString())[0];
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
                // The quantity cell is cast to NumericCell to read its Maximum.
                s += "quantity maxvalue: " + ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum + "\n";
                s += "\nfactorynums: " + dRow["productfactorynums"] + "\n";
                s += "factorynum: " + itemsView.SelectedRows[0].Cells["factorynum"].Value + " - " + dRow["productfactorynum"] + "\n";
                s += "\ncomment: " + dRow["productcomment"] + "\n";

                MessageBox.Show(s);
            }
        }

        private void commentBox_TextChanged(object sender, EventArgs e)
        {
            // Measures how many characters fit in a 661 by 400 box in Arial 8, the same size given
            // to TextEditorDialog in editCommentBtn_Click.
            int charFit, linesFilled;
            // Count the number of characters that can be fit in the given bounds
            Util.MeasureString(commentBox.Text, new System.Drawing.Font("Arial", 8.0f, FontStyle.Regular), new SizeF(661, 400), out linesFilled, out charFit);

            // If the string exceeds this number when any text is added, cancel it
            if (commentBox.Text.Length > charFit)
            {
                // Remove the extra text and replace the caret at the end

                int selStart = commentBox.SelectionStart;
                // Setting Text inside TextChanged raises the event again; the shortened text then
                // fits, so it is not cut a second time.
                int selLength = commentBox.SelectionLength;
                commentBox.Text = commentBox.Text.Substring(0, charFit);
                commentBox.SelectionStart = selStart;
                commentBox.SelectionLength = selLength;
                commentBox.ScrollToCaret();
            }
            // Every text change, including a truncation, marks the note as modified.
            setDirty();
        }

        private void commentCopyBtn_Click(object sender, EventArgs e)
        {
            // Copies the selection if there is one, otherwise the whole text; an empty box copies
            // nothing.
            if (commentBox.SelectionLength > 0)
                Clipboard.SetText(commentBox.Text.Substring(commentBox.SelectionStart, commentBox.SelectionLength));
            else if (commentBox.TextLength > 0)
                Clipboard.SetText(commentBox.Text);

        }
        private void commentPasteBtn_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                // Replaces the selection with the clipboard text. Setting Text runs the length
                // check in commentBox_TextChanged, which may cut the result.
                commentBox.Text = commentBox.Text.Substring(0, commentBox.SelectionStart) + Clipboard.GetText() + commentBox.Text.Substring(commentBox.SelectionStart + commentBox.SelectionLength);
            }
        }

        private void commentTemplatesBtn_Click(object sender, EventArgs e)
        {
            // The template form is created once and reused on later clicks.
            if (commentForm == null)
                commentForm = new SelectCommentForm(CommentType.DocumentComment);
            if (commentForm.ShowDialog(this) == DialogResult.OK)
            {
                // A line break separates a template from any existing text.
                if (commentBox.TextLength > 0)
                    commentBox.AppendText("\r\n");
                commentBox.AppendText(commentForm.SelectedComment);
            }
        }

        private void editCommentBtn_Click(object sender, EventArgs e)
        {
            TextEditorDialog commentWin = new TextEditorDialog("Szállítólevél megjegyzések szerkesztése", "Itt adhatja meg a szállítólevélre kerülő megjegyzést.", commentBox.Text, true, 661, 400, "");
            // Only OK replaces the comment with the edited text; the dialog is disposed either
            // way.
            if (commentWin.ShowDialog(this) == DialogResult.OK)
                commentBox.Text = commentWin.edittext;
            commentWin.Dispose();
        }

        private void bilanguageBox_CheckedChanged(object sender, EventArgs e)
        {
            // The English name column is shown only for bilingual notes.
            engname.Visible = bilanguageBox.Checked;
        }

        #endregion
    }
}
