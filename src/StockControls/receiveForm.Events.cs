/*
 * Handles the stock-receive form's UI events. Changing the currency or entering a manual exchange
 * rate rescales every item price by the ratio of the old currency's HUF value to the new one.
 * Toggling foreign recalculates each item row. In both cases the totals are then recomputed
 * through Document.calculatePrices. A dirty flag, mirrored as a trailing "*" in the window title,
 * is set by edits and checked on closing and reset, where the user may save first.
 * oldSelectedCurrency must always name the currency the prices are currently in, because the next
 * conversion ratio is computed from it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Szamlazo.SharedControls;

namespace Szamlazo.StockControls {
    public partial class receiveForm : ExtendedForm {
        /// <summary>
        /// When true, or when Globals.ForceRestart is set, FormClosing closes without asking about
        /// unsaved changes.
        /// </summary>
        bool forceclose;

        #region events
        private void currencyBox_SelectionChangeCommitted(object sender, EventArgs e) {
            //megnézem mi a jelenlegi pénznem, ahhoz képest kell átszámolni
            double oldvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"]);
            String oldIsoName = (currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["name"]).ToString();
            double newvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            DateTime newValueLastUpdate = Convert.ToDateTime(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"]);

            // If the conversion is rejected, the combo shows the old currency's name again and
            // oldSelectedCurrency keeps its value, so later conversions still start from the
            // currency the prices are really in.
            if (!convertPrices(oldvalue / newvalue)) {
                currencyBox.Text = oldIsoName;
                return;
            }
            setDirty();
            // Updated only after a successful conversion, so this always matches the prices in the
            // table.
            oldSelectedCurrency = currencyBox.SelectedValue.ToString();
            //árfolyam kiírása ha nem forint:
            if (currencyBox.SelectedValue.ToString() == "HUF") {
                errorToolTip.SetToolTip(exchangeRateBtn, "");
                exchangeRateBtn.Image = null;
                exchangeRateBtn.Text = "";
                exchangeRateBtn.Enabled = false;
            } else {
                exchangeRateBtn.Enabled = true;
                // Only the date parts are compared, so a rate updated at any time today counts as
                // current; anything older gets the "Régi adat" tooltip and the busy icon.
                if (newValueLastUpdate.Date < DateTime.Now.Date) {
                    errorToolTip.SetToolTip(exchangeRateBtn, "Régi adat");
                    exchangeRateBtn.Image = global::Szamlazo.Properties.Resources.busy;
                } else {
                    errorToolTip.SetToolTip(exchangeRateBtn, "");
                    exchangeRateBtn.Image = null;
                }
                exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + newvalue + " HUF";
            }
        }

        /// <summary>
        /// A tételek árait a megadott szorzóval átváltja. Ha valamelyik ár túllépi a megengedettet,
        /// vagy az összesítés nem sikerül, minden ár a régi marad, és false a visszatérés.
        /// </summary>
        private bool convertPrices(double ratio) {
            // Both arrays are sized to all rows, deleted ones included, so index i matches row i
            // in fillItems; deleted slots stay 0 and are skipped there as well.
            DataTable items = itemsDataSet.Tables["receiveitems"];
            double[] olditemprices = new double[items.Rows.Count];
            double[] itemprices = new double[items.Rows.Count];
            for (int i = 0; i < items.Rows.Count; i++) {
                if (items.Rows[i].RowState == DataRowState.Deleted) continue;
                olditemprices[i] = Convert.ToDouble(items.Rows[i]["productprice"]);
                itemprices[i] = olditemprices[i] * ratio;
                // Every row is checked against ±999999999.99 before anything is written, so on
                // overflow the table and the grid are left untouched.
                if (itemprices[i] > 999999999.99 || itemprices[i] < -999999999.99) {
                    MessageBox.Show("Az árakat az kiválasztott pénznemre átváltva egy vagy több ár magasabb a program által megengedettnél, ezért művelet nem hajtható végre.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            // The new prices go into the table first because calculatePrices reads the table; if
            // it fails, the old prices are written back and the totals recomputed so the boxes
            // match the restored rows.
            fillItems(itemprices);
            if (!Document.calculatePrices(items, currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox)) {
                fillItems(olditemprices);
                Document.calculatePrices(items, currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the grid from scratch, writing prices[i] into each non-deleted row before
        /// re-adding it; prices must have an entry for every row index.
        /// </summary>
        private void fillItems(double[] prices) {
            DataTable items = itemsDataSet.Tables["receiveitems"];
            itemsView.Rows.Clear();
            for (int i = 0; i < items.Rows.Count; i++) {
                if (items.Rows[i].RowState == DataRowState.Deleted) continue;
                items.Rows[i]["productprice"] = prices[i];
                addNewItem(items.Rows[i]);
            }
        }

        /// <summary>
        /// isForeign is updated before the rows are recalculated.
        /// </summary>
        private void foreignBox_CheckedChanged(object sender, EventArgs e) {
            isForeign = foreignBox.Checked;
            foreach (DataRow itemRow in itemsDataSet.Tables["receiveitems"].Rows) {
                if (itemRow.RowState == DataRowState.Deleted) continue;
                // Stops at the first row whose gross amount with tax exceeds the allowed maximum;
                // the grid and the totals are not rebuilt in that case.
                if (!calculatePricesInDataSet(itemRow, false)) {
                    MessageBox.Show("Az egyik tétel bruttó összege az áfával együtt magasabb, mint a program által megengedett maximum.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    foreignBox.Checked = !foreignBox.Checked;
                    isForeign = !isForeign;
                    return;
                }
            }
            // The grid is refilled only after every row has been recalculated successfully.
            itemsView.Rows.Clear();
            foreach (DataRow itemRow in itemsDataSet.Tables["receiveitems"].Rows) {
                if (itemRow.RowState != DataRowState.Deleted)
                    addNewItem(itemRow);
            }
            Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            // The tax percentage is read-only while the receipt is foreign.
            taxpercentage.ReadOnly = isForeign;
            setDirty();
        }

        /// <summary>
        /// Átváltja a tételeket a megadott árfolyam alapján
        /// </summary>
        private void exchangeRateBtn_Click(object sender, EventArgs e) {
            // The dialog opens prefilled with the stored rate of the selected currency; if it is
            // cancelled, it is disposed and nothing changes.
            double oldvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"]);
            double newvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);

            SetExchangeRateForm exchangeRateForm = new SetExchangeRateForm(currencyBox.SelectedValue.ToString(), newvalue);
            if (exchangeRateForm.ShowDialog(this) == DialogResult.OK) newvalue = exchangeRateForm.ExchangeRate;
            else { exchangeRateForm.Dispose(); return; }
            exchangeRateForm.Dispose();

            // Traced: stored value 400, entered 410 gives ratio ≈0.9756, so a price of 100 becomes
            // ≈97.56.
            if (convertPrices(oldvalue / newvalue)) {
                // The entered rate and a fresh timestamp go into the currencies table only after
                // the conversion succeeds, which also clears the old-data warning on the button.
                currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"] = newvalue;
                currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"] = DateTime.Now;
                errorToolTip.SetToolTip(exchangeRateBtn, "");
                exchangeRateBtn.Image = null;
                exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + newvalue + " HUF";
                setDirty();
            }
        }

        private void noPayMethodBtn_Click(object sender, EventArgs e) {
            // -1 clears the selection; later calculatePrices calls then pass true as their third
            // argument, since -1 != 0.
            payMethodBox.SelectedIndex = -1;
            setDirty();
        }

        /// <summary>
        /// Nyitókészlet: a szállító a saját cég, így a bevételezés a meglévő készletet veszi fel.
        /// </summary>
        private void newStockBtn_Click(object sender, EventArgs e) {
            // Uses the business's own details as the partner, with an empty code and zero
            // discount; a null BAN becomes an empty string.
            Partner own = new Partner {
                code = "",
                name = Settings.Business.Name,
                country = Settings.Business.Country,
                area = Settings.Business.Areacode,
                city = Settings.Business.City,
                address = Settings.Business.Address,
                taxnum = Settings.Business.Taxnum,
                bank = Settings.Business.Bank,
                ban = Settings.Business.BAN ?? "",
                iban = Settings.Business.IBAN,
                swift = Settings.Business.SWIFT,
                eutaxnum = Settings.Business.Eutaxnum,
                discount = 0
            };
            loadPartner(own);
            // The note goes on a new line only if there is already text in the comment box.
            if (commentBox.TextLength > 0)
                commentBox.AppendText("\r\n");
            commentBox.AppendText("Nyitókészlet");
            setDirty();
        }

        private void receiveForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (forceclose || Globals.ForceRestart)
                return;
            // Locked forms never prompt. Yes saves and cancels the close if the save fails. No
            // falls through, so the form closes and the changes are lost. Cancel keeps the form
            // open.
            if (!locked && isDirty) {
                switch (MessageBox.Show("El kívánja menteni bezárás előtt a szerkesztett bevételezést? A nem mentett változtatások elvesznek.", "Mentés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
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

        private void receiveForm_FormClosed(object sender, FormClosedEventArgs e) {
            // Disposes any child forms that are still alive once the form has closed.
            if (partnerForm != null && !partnerForm.IsDisposed) partnerForm.Dispose();
            if (productForm != null && !productForm.IsDisposed) productForm.Dispose();
            if (addForm != null && !addForm.IsDisposed) addForm.Dispose();
        }

        private void closeBtn_Click(object sender, EventArgs e) {
            Close();
        }

        private void helpBtn_ButtonClick(object sender, EventArgs e) {
            Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", HelpNavigator.KeywordIndex, "bevételezés");
        }

        private void optionsBtn_ButtonClick(object sender, EventArgs e) {
            Util.HandleForm(new optionsForm(0), this);
        }

        private void resetBtn_ButtonClick(object sender, EventArgs e) {
            // Cancel, or a requested save that fails, aborts the reset; a locked form is reset
            // without asking.
            if (!locked) {
                DialogResult result = MessageBox.Show("El kívánja menteni piszkozatként a jelenlegi bevételezést?", "Megerősítés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel) return;
                if (result == DialogResult.Yes && !save()) return;
            }
            itemsView.Rows.Clear();
            itemsDataSet = new DataSet();
            Document.SetReceiveItemsDataSetTableAndColumns(itemsDataSet);
            receivedocDataSet = new DataSet();
            // Totals are recomputed on the new empty table while the previous currency is still
            // selected.
            Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);

            formSubTitle.Text = "Új bevételezés";
            clearPartnerBtn_Click(sender, e);
            receiveDatePicker.Value = DateTime.Now;
            completeDatePicker.Value = DateTime.Now;
            bilanguageBox.Checked = false;
            invoiceNumBox.Text = "";
            // Setting SelectedValue from code does not raise SelectionChangeCommitted, so no
            // conversion runs; oldSelectedCurrency is reset directly, which is correct because the
            // table is empty.
            currencyBox.SelectedValue = "HUF";
            oldSelectedCurrency = "HUF";
            exchangeRateBtn.Text = "";
            exchangeRateBtn.Image = null;
            exchangeRateBtn.Enabled = false;
            foreignBox.Checked = false;
            isForeign = false;
            printCountLbl.Text = "Nyomtatva: nem";
            priceBox.Text = taxBox.Text = totalPriceBox.Text = String.Format("{0:0.00}", 0);
            commentBox.Text = "";
            locked = false;
            editMode = false;
            setEditable(true);
            // This must come last, because earlier assignments such as clearing commentBox.Text
            // raise handlers that call setDirty.
            setUnDirty();
        }

        private void setDirty() {
            // The "*" is appended only on the transition to dirty, so repeated edits add just one.
            if (!isDirty) {
                isDirty = true;
                this.Text += "*";
            }
        }

        private void setUnDirty() {
            if (isDirty) {
                isDirty = false;
                // Removes the trailing "*" added by setDirty.
                this.Text = this.Text.TrimEnd("*".ToCharArray());
            }
        }

        private void devBtn1_ButtonClick(object sender, EventArgs e) {
            if (itemsView.SelectedRows.Count == 0) return;
            // Finds the data row by the grid row's entryid and lists every column with its value.
            DataRow dRow = itemsDataSet.Tables["receiveitems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString())[0];
            string s = "";
            foreach (DataColumn column in dRow.Table.Columns)
                s += column.ColumnName + ": " + dRow[column] + "\n";
            MessageBox.Show(s);
        }

        private void devBtn2_ButtonClick(object sender, EventArgs e) {
            string s = "";
            // Shows an empty message when there is no receivedocs row.
            if (receivedocDataSet.Tables.Count > 0 && receivedocDataSet.Tables["receivedocs"].Rows.Count > 0)
                foreach (DataColumn column in receivedocDataSet.Tables["receivedocs"].Columns)
                    s += column.ColumnName + ": " + receivedocDataSet.Tables["receivedocs"].Rows[0][column] + "\n";
            MessageBox.Show(s);
        }

        private void commentBox_TextChanged(object sender, EventArgs e) {
            int charFit, linesFilled;
            // Measures the text in Arial 8 inside a 661×400 area; whatever does not fit is cut
            // off, and the caret returns to its old position clamped to the new length. Setting
            // Text raises this handler again, but the text then fits.
            Util.MeasureString(commentBox.Text, new System.Drawing.Font("Arial", 8.0f, FontStyle.Regular), new SizeF(661, 400), out linesFilled, out charFit);
            if (commentBox.Text.Length > charFit) {
                int selStart = commentBox.SelectionStart;
                int selLength = commentBox.SelectionLength;
                commentBox.Text = commentBox.Text.Substring(0, charFit);
                commentBox.SelectionStart = Math.Min(selStart, commentBox.TextLength);
                commentBox.SelectionLength = 0;
                commentBox.ScrollToCaret();
            }
            setDirty();
        }

        private void commentTemplatesBtn_Click(object sender, EventArgs e) {
            // The template dialog is created once and reused each time the button is pressed.
            if (commentForm == null)
                commentForm = new SelectCommentForm(CommentType.DocumentComment);
            if (commentForm.ShowDialog(this) == DialogResult.OK) {
                if (commentBox.TextLength > 0)
                    commentBox.AppendText("\r\n");
                commentBox.AppendText(commentForm.SelectedComment);
            }
        }

        private void editCommentBtn_Click(object sender, EventArgs e) {
            // The editor gets the same 661×400 bounds that TextChanged uses for trimming.
            // Assigning the result raises TextChanged, which trims the text and marks the form
            // dirty.
            TextEditorDialog commentWin = new TextEditorDialog("Bevételezés megjegyzések szerkesztése", "Itt adhatja meg a bevételezésre kerülő megjegyzést.", commentBox.Text, true, 661, 400, "");
            if (commentWin.ShowDialog(this) == DialogResult.OK)
                commentBox.Text = commentWin.edittext;
            commentWin.Dispose();
        }

        private void bilanguageBox_CheckedChanged(object sender, EventArgs e) {
            // The engname control is shown only while the bilingual option is checked.
            engname.Visible = bilanguageBox.Checked;
        }
        #endregion
    }
}
