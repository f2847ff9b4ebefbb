/*
 * Event handlers and helpers for the price-offer editing form. Changing the currency or editing
 * the exchange rate rescales every non-deleted row of the "offeritems" table by oldRate / newRate
 * and rebuilds the grid through addNewItem. Totals are then recomputed with
 * Document.calculatePrices, and the old prices are put back if that call fails. The handlers share
 * the fields oldSelectedCurrency, isForeign, locked and isDirty; setDirty and setUnDirty keep a
 * trailing "*" in the window title in step with isDirty. Closing and resetting ask to save only
 * when the offer is unlocked, and for closing only when it is dirty; the comment box is capped to
 * the text that fits a measured area.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Szamlazo.InvoiceControls;
using Szamlazo.Properties;
using Szamlazo.SharedControls;

namespace Szamlazo.PriceOfferControls
{
	public partial class PriceOfferForm : ExtendedForm
	{
		/// <summary>
		/// Converts prices from the previous currency (oldSelectedCurrency) into the newly chosen
		/// one. Each rate is the HUF value of one unit, so price * (oldRate / newRate) is the new
		/// price. For example, with an old rate of 400 and a new rate of 1, a price of 10 becomes
		/// 10 * 400 / 1 = 4000.
		/// </summary>
		private void currencyBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Each Select(...)[0] needs a currency row with that iso code; oldSelectedCurrency
			// still names the currency the stored prices are in.
			double oldRate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"]);
			string oldcurr = currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["name"].ToString();
			double newRate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
			DateTime lastUpdate = Convert.ToDateTime(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"]);
			// The arrays are sized to all rows, deleted ones included, so index i matches row i;
			// slots for deleted rows stay 0 and are never written back.
			double[] oldPrices = new double[itemsDataSet.Tables["offeritems"].Rows.Count];
			double[] newPrices = new double[itemsDataSet.Tables["offeritems"].Rows.Count];
			for (int i = 0; i < itemsDataSet.Tables["offeritems"].Rows.Count; i++)
			{
				if (itemsDataSet.Tables["offeritems"].Rows[i].RowState != DataRowState.Deleted)
				{
					oldPrices[i] = Convert.ToDouble(itemsDataSet.Tables["offeritems"].Rows[i]["productprice"]);
					try
					{
						newPrices[i] = Convert.ToDouble(itemsDataSet.Tables["offeritems"].Rows[i]["productprice"]) * (oldRate / newRate);
						// If any converted price falls outside ±999,999,999, the handler aborts
						// before any row is changed, so the table keeps its old prices.
						if (newPrices[i] > 999999999.0 || newPrices[i] < -999999999.0)
						{
							MessageBox.Show("Az árakat az kiválasztott pénznemre átváltva egy vagy több ár magasabb a program által megengedettnél, ezért művelet nem hajtható végre.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							// Setting the combo text back to the old currency name undoes the
							// selection; oldSelectedCurrency is left unchanged.
							currencyBox.Text = oldcurr;
							return;
						}
					}
					catch (OverflowException)
					{
						currencyBox.Text = oldcurr;
						return;
					}
				}
			}
			// The new prices are written only after every row has passed the range check, and the
			// grid is rebuilt from those rows.
			itemsView.Rows.Clear();
			for (int j = 0; j < itemsDataSet.Tables["offeritems"].Rows.Count; j++)
			{
				if (itemsDataSet.Tables["offeritems"].Rows[j].RowState != DataRowState.Deleted)
				{
					itemsDataSet.Tables["offeritems"].Rows[j]["productprice"] = newPrices[j];
					addNewItem(itemsDataSet.Tables["offeritems"].Rows[j]);
				}
			}
			// The second argument is true for HUF and the third is true when any pay method other
			// than index 0 is selected; the total boxes are updated through the ref parameters. A
			// false result triggers the rollback below.
			if (!Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
			{
				itemsView.Rows.Clear();
				for (int k = 0; k < itemsDataSet.Tables["offeritems"].Rows.Count; k++)
				{
					if (itemsDataSet.Tables["offeritems"].Rows[k].RowState != DataRowState.Deleted)
					{
						itemsDataSet.Tables["offeritems"].Rows[k]["productprice"] = oldPrices[k];
						addNewItem(itemsDataSet.Tables["offeritems"].Rows[k]);
					}
				}
				// The currency is restored before totals are recomputed, so the HUF test in that
				// call is made after the selection has been put back.
				currencyBox.Text = oldcurr;
				Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
			}
			else
			{
				// This is updated only on success, so the next conversion starts from the currency
				// the prices are now in.
				oldSelectedCurrency = currencyBox.SelectedValue.ToString();
				if (currencyBox.SelectedValue.ToString() == "HUF")
				{
					// HUF needs no rate, so the rate button is cleared and disabled.
					errorToolTip.SetToolTip(exchangeRateBtn, "");
					exchangeRateBtn.Image = null;
					exchangeRateBtn.Text = "";
					exchangeRateBtn.Enabled = false;
				}
				else
				{
					exchangeRateBtn.Enabled = true;
					// A rate whose last update is earlier than today is flagged with a tooltip and
					// an icon.
					if (lastUpdate.Date < DateTime.Now.Date)
					{
						errorToolTip.SetToolTip(exchangeRateBtn, "Régi adat");
						exchangeRateBtn.Image = Resources.busy;
					}
					else
					{
						errorToolTip.SetToolTip(exchangeRateBtn, "");
						exchangeRateBtn.Image = null;
					}
					// Shows, for example, "1 EUR = 400 HUF" when the stored rate is 400.
					exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + newRate + " HUF";
				}
				setDirty();
			}
		}

		/// <summary>
		/// Recalculates every row for the new foreign setting through calculatePricesInDataSet. If
		/// a row exceeds the maximum, the checkbox is flipped back; that assignment raises
		/// CheckedChanged again, so this handler runs once more with the restored value.
		/// </summary>
		private void foreignBox_CheckedChanged(object sender, EventArgs e)
		{
			isForeign = foreignBox.Checked;
			foreach (DataRow row in itemsDataSet.Tables["offeritems"].Rows)
			{
				if (!calculatePricesInDataSet(row, false))
				{
					MessageBox.Show("Az egyik tétel bruttó összege az áfával együtt magasabb, mint a program által megengedett maximum.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					foreignBox.Checked = !foreignBox.Checked;
					isForeign = foreignBox.Checked;
					return;
				}
			}
			itemsView.Rows.Clear();
			foreach (DataRow row2 in itemsDataSet.Tables["offeritems"].Rows)
			{
				if (row2.RowState != DataRowState.Deleted)
				{
					addNewItem(row2);
				}
			}
			Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
			// The tax percentage column becomes read-only while the offer is marked foreign.
			taxpercentage.ReadOnly = isForeign;
			setDirty();
		}

		/// <summary>
		/// Lets the user enter a new rate for the current currency and rescales prices so their HUF
		/// value stays the same. For example, with a stored rate of 400 and an entered rate of 410,
		/// a price of 100 becomes 100 * 400 / 410 ≈ 97.56. Cancelling the dialog changes nothing.
		/// </summary>
		private void exchangeRateBtn_Click(object sender, EventArgs e)
		{
			// After a successful currency change oldSelectedCurrency equals the selected currency,
			// so oldRate is the rate stored for that currency before this edit.
			double oldRate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"]);
			double newRate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
			SetExchangeRateForm setExchangeRateForm = new SetExchangeRateForm(currencyBox.SelectedValue.ToString(), newRate);
			if (setExchangeRateForm.ShowDialog(this) == DialogResult.OK)
			{
				newRate = setExchangeRateForm.ExchangeRate;
			}
			else
			{
				setExchangeRateForm.Dispose();
				return;
			}
			setExchangeRateForm.Dispose();
			double[] oldPrices = new double[itemsDataSet.Tables["offeritems"].Rows.Count];
			double[] newPrices = new double[itemsDataSet.Tables["offeritems"].Rows.Count];
			for (int i = 0; i < itemsDataSet.Tables["offeritems"].Rows.Count; i++)
			{
				if (itemsDataSet.Tables["offeritems"].Rows[i].RowState != DataRowState.Deleted)
				{
					oldPrices[i] = Convert.ToDouble(itemsDataSet.Tables["offeritems"].Rows[i]["productprice"]);
					try
					{
						newPrices[i] = Convert.ToDouble(itemsDataSet.Tables["offeritems"].Rows[i]["productprice"]) * (oldRate / newRate);
						if (newPrices[i] > 999999999.0 || newPrices[i] < -999999999.0)
						{
							MessageBox.Show("Az árakat az kiválasztott pénznemre átváltva egy vagy több ár magasabb a program által megengedettnél, ezért művelet nem hajtható végre.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							// The currency itself has not changed here, so the combo box is not
							// reverted.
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
			for (int j = 0; j < itemsDataSet.Tables["offeritems"].Rows.Count; j++)
			{
				if (itemsDataSet.Tables["offeritems"].Rows[j].RowState != DataRowState.Deleted)
				{
					itemsDataSet.Tables["offeritems"].Rows[j]["productprice"] = newPrices[j];
					addNewItem(itemsDataSet.Tables["offeritems"].Rows[j]);
				}
			}
			if (!Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
			{
				itemsView.Rows.Clear();
				for (int k = 0; k < itemsDataSet.Tables["offeritems"].Rows.Count; k++)
				{
					if (itemsDataSet.Tables["offeritems"].Rows[k].RowState != DataRowState.Deleted)
					{
						itemsDataSet.Tables["offeritems"].Rows[k]["productprice"] = oldPrices[k];
						addNewItem(itemsDataSet.Tables["offeritems"].Rows[k]);
					}
				}
				Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
			}
			else
			{
				// The entered rate and today's timestamp are stored only after the totals succeed,
				// which also clears the stale-rate marker.
				currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"] = newRate;
				currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"] = DateTime.Now;
				errorToolTip.SetToolTip(exchangeRateBtn, "");
				exchangeRateBtn.Image = null;
				exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + newRate + " HUF";
				setDirty();
			}
		}

		/// <summary>
		/// Asks to save only when the close is not forced, no restart is pending, the offer is
		/// unlocked and it is dirty. Yes saves and cancels the close if saving fails; No closes
		/// without saving; Cancel keeps the form open.
		/// </summary>
		private void priceOfferForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!forceclose && !Globals.ForceRestart && !locked && isDirty)
			{
				switch (MessageBox.Show("El kívánja menteni piszkozatként bezárás előtt a szerkesztett árajánlatot? A nem mentett változtatások elvesznek.", "Mentés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
				case DialogResult.Yes:
					if (!save())
					{
						e.Cancel = true;
					}
					break;
				case DialogResult.Cancel:
					e.Cancel = true;
					break;
				}
			}
		}

		/// <summary>
		/// Disposes the child forms held in fields if they were created and are still alive.
		/// </summary>
		private void priceOfferForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (partnerForm != null && !partnerForm.IsDisposed)
			{
				partnerForm.Dispose();
			}
			if (productForm != null && !productForm.IsDisposed)
			{
				productForm.Dispose();
			}
			if (addForm != null && !addForm.IsDisposed)
			{
				addForm.Dispose();
			}
		}

		private void closeBtn_ButtonClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Marks Enter as handled, so pressing it in the attached controls does nothing.
		/// </summary>
		private void EnterPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		private void helpBtn_ButtonClick(object sender, EventArgs e)
		{
			// Opens the help file from the Doc folder under the startup path, at the keyword
			// index.
			Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", HelpNavigator.KeywordIndex, "árajánlat");
		}

		private void optionsBtn_ButtonClick(object sender, EventArgs e)
		{
			optionsForm optionsForm = new optionsForm(0);
			optionsForm.ShowDialog(this);
			optionsForm.Dispose();
		}

		/// <summary>
		/// Resets the form to a new, empty offer. A locked offer is reset without a prompt; Cancel,
		/// or a failed save after Yes, stops the reset.
		/// </summary>
		private void resetBtn_ButtonClick(object sender, EventArgs e)
		{
			if (!locked)
			{
				DialogResult dialogResult = MessageBox.Show("El kívánja menteni piszkozatként a jelenlegi árajánlatot?", "Megerősítés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
				if (dialogResult == DialogResult.Yes)
				{
					if (!save())
					{
						return;
					}
				}
			}
			itemsView.Rows.Clear();
			// Replaces the item DataSet and recreates its table schema, so the grid and totals
			// start from an empty "offeritems" table; the offer DataSet is emptied too.
			itemsDataSet = new DataSet();
			Document.SetOfferItemsDataSetTableAndColumns(itemsDataSet);
			offerDataSet = new DataSet();
			Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
			formSubTitle.Text = "Új árajánlat";
			codeBox.Text = "";
			nameBox.Text = "";
			countryBox.Text = "Magyarország";
			areaBox.Text = "";
			cityBox.Text = "";
			addressBox.Text = "";
			// Restores the domestic tax number mask before the text is cleared.
			taxnumBox.Mask = "00000000-0-00";
			taxnumBox.Text = "";
			bankBox.Text = "";
			swiftBox.Text = "";
			ibanBox.Text = "";
			ban1Box.Text = "";
			ban2Box.Text = "";
			ban3Box.Text = "";
			eutaxnumBox.Text = "";
			offerDatePicker.Value = deadlineDatePicker.Value = DateTime.Now;
			payMethodBox.SelectedIndex = -1;
			bilanguageBox.Checked = false;
			// oldSelectedCurrency is kept in step with the combo box, so the next currency change
			// converts from HUF.
			currencyBox.SelectedValue = "HUF";
			oldSelectedCurrency = "HUF";
			errorToolTip.SetToolTip(exchangeRateBtn, "");
			exchangeRateBtn.Image = null;
			exchangeRateBtn.Text = "";
			exchangeRateBtn.Enabled = false;
			foreignBox.Checked = false;
			isForeign = false;
			printCountLbl.Text = "Nyomtatva: nem";
			priceBox.Text = taxBox.Text = totalPriceBox.Text = string.Format("{0:0.00}", 0);
			commentBox.Text = "";
			// setUnDirty comes last because the field resets above can raise change handlers (for
			// example, commentBox_TextChanged) that call setDirty.
			editMode = false;
			locked = false;
			setEditable(editable: true);
			setUnDirty();
		}

		/// <summary>
		/// Shows the selected grid row's cell values next to the matching data row's values, found
		/// by entryid. Select(...)[0] needs that row to exist.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (itemsView.SelectedRows.Count > 0)
			{
				DataRow dataRow = itemsDataSet.Tables["offeritems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString())[0];
				string text = "";
				text = text + "id " + itemsView.SelectedRows[0].Cells["pid"].Value.ToString() + " - " + dataRow["productid"].ToString() + "\n";
				text = text + "quantity " + itemsView.SelectedRows[0].Cells["quantity"].Value.ToString() + " - " + dataRow["productquantity"].ToString() + "\n";
				text = text + "netto price: " + itemsView.SelectedRows[0].Cells["price"].Value.ToString() + " - " + dataRow["productprice"].ToString() + "\n";
				text = text + "brutto price: " + itemsView.SelectedRows[0].Cells["taxprice"].Value.ToString() + " - " + dataRow["producttaxprice"].ToString() + "\n";
				text = text + "netto value: " + itemsView.SelectedRows[0].Cells["value"].Value.ToString() + " - " + dataRow["productvalue"].ToString() + "\n";
				text = text + "brutto value: " + itemsView.SelectedRows[0].Cells["subtotal"].Value.ToString() + " - " + dataRow["productsubtotal"].ToString() + "\n";
				text = text + "tax percentage: " + itemsView.SelectedRows[0].Cells["taxpercentage"].Value.ToString() + " - " + dataRow["producttax"].ToString() + "\n";
				text = text + "tax value: " + itemsView.SelectedRows[0].Cells["taxvalue"].Value.ToString() + " - " + dataRow["producttaxvalue"].ToString() + "\n";
				text = text + "quantity maxvalue: " + ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum.ToString() + "\n\n";
				text = text + "factorynums: " + dataRow["productfactorynums"].ToString() + "\n";
				text = text + "factorynum:  - " + dataRow["productfactorynum"].ToString() + "\n\n";
				text = text + "comment: " + dataRow["productcomment"].ToString() + "\n";
				MessageBox.Show(text);
			}
		}

		private void noPayMethodBtn_Click(object sender, EventArgs e)
		{
			payMethodBox.SelectedIndex = -1;
		}

		/// <summary>
		/// A status change is saved to the database only for a locked, already saved offer. If the
		/// database call fails the form closes; otherwise the local row and the subtitle are
		/// updated.
		/// </summary>
		private void statusBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (locked)
			{
				if (!DB.Interface.setOfferStatus(Convert.ToInt32(offerDataSet.Tables["priceoffers"].Rows[0]["id"]), (OfferStatus)statusBox.SelectedIndex))
				{
					Close();
				}
				else
				{
					offerDataSet.Tables["priceoffers"].Rows[0]["status"] = statusBox.SelectedIndex;
					formSubTitle.Text = offerDataSet.Tables["priceoffers"].Rows[0]["offernum"].ToString() + " - " + statusBox.Text;
				}
			}
		}

		/// <summary>
		/// Appends the "*" only on the change from clean to dirty, so repeated calls add one
		/// marker.
		/// </summary>
		private void setDirty()
		{
			if (!isDirty)
			{
				isDirty = true;
				Text += "*";
			}
		}

		private void setUnDirty()
		{
			if (isDirty)
			{
				isDirty = false;
				// TrimEnd removes every trailing asterisk, not only one.
				Text = Text.TrimEnd("*".ToCharArray());
			}
		}

		private void commentBox_TextChanged(object sender, EventArgs e)
		{
			// The second out value, maxLength, is used as the character cap for a 661×400 area in
			// Arial 8. Longer text is cut to that length, and the caret and selection are
			// restored. Assigning Text raises this handler again, and the shortened text then
			// passes the check.
			Util.MeasureString(commentBox.Text, new System.Drawing.Font("Arial", 8f), new SizeF(661f, 400f), out int _, out int maxLength);
			if (commentBox.Text.Length > maxLength)
			{
				int selectionStart = commentBox.SelectionStart;
				int selectionLength = commentBox.SelectionLength;
				commentBox.Text = commentBox.Text.Substring(0, maxLength);
				commentBox.SelectionStart = selectionStart;
				commentBox.SelectionLength = selectionLength;
				commentBox.ScrollToCaret();
			}
			setDirty();
		}

		private void commentCopyBtn_Click(object sender, EventArgs e)
		{
			// Copies the selection if there is one, otherwise the whole text; an empty box copies
			// nothing.
			if (commentBox.SelectionLength > 0)
			{
				Clipboard.SetText(commentBox.Text.Substring(commentBox.SelectionStart, commentBox.SelectionLength));
			}
			else if (commentBox.Text.Length > 0)
			{
				Clipboard.SetText(commentBox.Text);
			}
		}

		private void commentPasteBtn_Click(object sender, EventArgs e)
		{
			if (Clipboard.ContainsText())
			{
				// Replaces the current selection with the clipboard text; the result then goes
				// through the length cap in commentBox_TextChanged.
				commentBox.Text = commentBox.Text.Substring(0, commentBox.SelectionStart) + Clipboard.GetText() + commentBox.Text.Substring(commentBox.SelectionStart + commentBox.SelectionLength);
			}
		}

		private void commentTemplatesBtn_Click(object sender, EventArgs e)
		{
			// The template dialog is created once and reused on later clicks.
			if (commentForm == null)
			{
				commentForm = new SelectCommentForm(CommentType.DocumentComment);
			}
			if (commentForm.ShowDialog(this) == DialogResult.OK)
			{
				// Starts the template on a new line unless the box is empty.
				if (commentBox.Text.Length > 0)
				{
					commentBox.AppendText("\r\n");
				}
				commentBox.AppendText(commentForm.SelectedComment);
			}
		}

		private void editCommentBtn_Click(object sender, EventArgs e)
		{
			// The 661 and 400 match the area used for the comment length cap.
			TextEditorDialog textEditorDialog = new TextEditorDialog("Árajánlat megjegyzések szerkesztése", "Itt adhatja meg az árajánlatra kerülő megjegyzést.", commentBox.Text, templatesEnabled: true, 661, 400, "");
			if (textEditorDialog.ShowDialog(this) == DialogResult.OK)
			{
				commentBox.Text = textEditorDialog.edittext;
			}
			textEditorDialog.Dispose();
		}

		private void bilanguageBox_CheckedChanged(object sender, EventArgs e)
		{
			// Shows the engname control only while bilingual output is checked.
			engname.Visible = bilanguageBox.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container before the base class cleanup.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
