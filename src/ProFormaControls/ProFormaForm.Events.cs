/*
 * Event handlers that keep a pro forma's item prices, totals, currency, comment and close state
 * consistent as the user edits. Item data lives in the "proformaitems" table of itemsDataSet.
 * After any price change the grid is rebuilt row by row through addNewItem, and
 * Document.calculatePrices refills the net, tax and total boxes. Price conversions check every row
 * before writing any, and roll back when the totals step fails. The handlers share
 * oldSelectedCurrency, isForeign, locked and isDirty. setDirty and setUnDirty mirror isDirty as a
 * trailing asterisk on the window title.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Szamlazo.ProFormaControls
{
	public partial class ProFormaForm : ExtendedForm
	{
		/// <summary>
		/// Rescales every live item price when a new currency is committed. Currency "value" is the
		/// HUF price of one unit, so each price is multiplied by oldvalue / newvalue. For example,
		/// 100 in a currency worth 400 becomes 100 * (400 / 1) = 40000 when switching to HUF, whose
		/// value here is 1. The handler checks all rows before writing any, so a rejected row
		/// leaves the table untouched.
		/// </summary>
		private void currencyBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// oldSelectedCurrency is the last currency that was actually applied. Select(...)[0]
			// requires a matching currency row, or indexing throws.
			double oldcurrencyvalue = Convert.ToDouble( currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"] );
			string oldcurrencyname = currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["name"].ToString();

			double currencyvalue = Convert.ToDouble( currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"] );

			DateTime lastupdate = Convert.ToDateTime( currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"] );

			// Sized to the full row count, deleted rows included, so index i lines up with
			// Rows[i]. Slots for deleted rows stay 0 and are never written back.
			double[] oldprices = new double[itemsDataSet.Tables["proformaitems"].Rows.Count];
			double[] newprices = new double[itemsDataSet.Tables["proformaitems"].Rows.Count];

			for( int i = 0; i < itemsDataSet.Tables["proformaitems"].Rows.Count; i++ )
			{
				// Fields of a Deleted DataRow cannot be read through the current version, so such
				// rows are skipped in every pass.
				if( itemsDataSet.Tables["proformaitems"].Rows[i].RowState != DataRowState.Deleted )
				{
					oldprices[i] = Convert.ToDouble( itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] );

					try
					{
						newprices[i] = Convert.ToDouble( itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] ) * (oldcurrencyvalue / currencyvalue);

						// Converted prices must stay within ±999,999,999. One row outside that
						// range cancels the whole change.
						if( newprices[i] > 999999999.0 || newprices[i] < -999999999.0 )
						{
							MessageBox.Show( "Az árakat az kiválasztott pénznemre átváltva egy vagy több ár magasabb a program által megengedettnél, ezért művelet nem hajtható végre.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
							// Setting the combo's text back to the old name restores the previous
							// selection. oldSelectedCurrency has not been changed yet.
							currencyBox.Text = oldcurrencyname;
							return;
						}
					}
					catch( OverflowException )
					{
						// An overflow during conversion also reverts the selection, but with no
						// message.
						currencyBox.Text = oldcurrencyname;
						return;
					}
				}
			}

			// The grid is cleared and refilled from the table so the displayed rows match the
			// converted prices.
			itemsView.Rows.Clear();
			for( int i = 0; i < itemsDataSet.Tables["proformaitems"].Rows.Count; i++ )
			{
				if( itemsDataSet.Tables["proformaitems"].Rows[i].RowState != DataRowState.Deleted )
				{
					itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] = newprices[i];
					addNewItem( itemsDataSet.Tables["proformaitems"].Rows[i] );
				}
			}

			// A false result means the converted totals were rejected. Every row then gets its
			// saved old price back, the grid and currency are restored, and the totals are
			// recomputed from the original prices.
			if( !Document.calculatePrices( itemsDataSet.Tables["proformaitems"], currencyBox.SelectedValue.ToString() =="HUF", payMethodBox.SelectedIndex!=0, ref priceBox, ref taxBox, ref totalPriceBox ) )
			{
				itemsView.Rows.Clear();
				for( int i = 0; i < itemsDataSet.Tables["proformaitems"].Rows.Count; i++ )
				{
					if( itemsDataSet.Tables["proformaitems"].Rows[i].RowState != DataRowState.Deleted )
					{
						itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] = oldprices[i];
						addNewItem( itemsDataSet.Tables["proformaitems"].Rows[i] );
					}
				}
				currencyBox.Text = oldcurrencyname;

				Document.calculatePrices( itemsDataSet.Tables["proformaitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox );
				return;
			}

			// The new currency becomes the base for the next conversion only after all checks have
			// passed.
			oldSelectedCurrency = currencyBox.SelectedValue.ToString();

			// HUF needs no rate, so the rate button is emptied and disabled.
			if( currencyBox.SelectedValue.ToString() == "HUF" )
			{
				errorToolTip.SetToolTip( exchangeRateBtn, "" );
				exchangeRateBtn.Image = null;
				exchangeRateBtn.Text = "";
				exchangeRateBtn.Enabled = false;
			}
			else
			{
				exchangeRateBtn.Enabled = true;

				// A rate last updated before today is flagged with the busy image and a tooltip.
				if( lastupdate.Date < DateTime.Now.Date )
				{
					errorToolTip.SetToolTip( exchangeRateBtn, "Régi adat" );
					exchangeRateBtn.Image = Properties.Resources.busy;
				}
				else
				{
					errorToolTip.SetToolTip( exchangeRateBtn, "" );
					exchangeRateBtn.Image = null;
				}

				// The button shows the rate as "1 XXX = value HUF", which is also how the user can
				// open the rate editor.
				exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + currencyvalue.ToString() + " HUF";
			}

			setDirty();
		}

		/// <summary>
		/// Recalculates every item for the new foreign setting, then rebuilds the grid and totals.
		/// isForeign is set before the per-row recalculation and is restored together with the
		/// checkbox if any row fails.
		/// </summary>
		private void foreignBox_CheckedChanged( object sender, EventArgs e )
		{
			isForeign = foreignBox.Checked;

			foreach( DataRow row in itemsDataSet.Tables["proformaitems"].Rows )
			{
				if( !calculatePricesInDataSet( row, false ) )
				{
					MessageBox.Show( "Az egyik tétel bruttó összege az áfával együtt magasabb, mint a program által megengedett maximum.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					// Flipping Checked back raises CheckedChanged again. This handler therefore
					// runs once more with the previous state, recalculating the rows back.
					foreignBox.Checked = !foreignBox.Checked;
					isForeign = foreignBox.Checked;
					return;
				}
			}

			itemsView.Rows.Clear();
			foreach( DataRow row in itemsDataSet.Tables["proformaitems"].Rows )
			{
				if( row.RowState != DataRowState.Deleted )
				{
					addNewItem( row );
				}
			}

			Document.calculatePrices( itemsDataSet.Tables["proformaitems"], currencyBox.SelectedValue.ToString() =="HUF", payMethodBox.SelectedIndex!=0, ref priceBox, ref taxBox, ref totalPriceBox );
			// Foreign documents lock the tax-percentage column against editing.
			taxpercentage.ReadOnly = isForeign;
			setDirty();
		}

		/// <summary>
		/// Lets the user override the current currency's rate and rescales prices so their HUF
		/// worth stays the same. Going from 400 to 380, a price of 10 becomes 10 * (400 / 380) ≈
		/// 10.526, and both come to 4000 HUF. Validation and rollback follow the currency-change
		/// handler.
		/// </summary>
		private void exchangeRateBtn_Click(object sender, EventArgs e)
		{
			double oldcurrencyvalue = Convert.ToDouble( currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["value"] );
			string oldcurrencyname = currenciesDataSet.Tables["currencies"].Select("iso = '" + oldSelectedCurrency + "'")[0]["name"].ToString();

			double currencyvalue = Convert.ToDouble( currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"] );

			// Cancelling the dialog leaves prices and the stored rate unchanged.
			using( SetExchangeRateForm exchangeRateForm = new SetExchangeRateForm( currencyBox.SelectedValue.ToString(), currencyvalue ) )
			{
				if( exchangeRateForm.ShowDialog( this ) == DialogResult.OK )
				{
					currencyvalue = exchangeRateForm.ExchangeRate;
				}
				else
				{
					return;
				}
			}

			double[] oldprices = new double[itemsDataSet.Tables["proformaitems"].Rows.Count];
			double[] newprices = new double[itemsDataSet.Tables["proformaitems"].Rows.Count];

			for( int i = 0; i < itemsDataSet.Tables["proformaitems"].Rows.Count; i++ )
			{
				if( itemsDataSet.Tables["proformaitems"].Rows[i].RowState != DataRowState.Deleted )
				{
					oldprices[i] = Convert.ToDouble( itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] );

					try
					{
						newprices[i] = Convert.ToDouble( itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] ) * (oldcurrencyvalue / currencyvalue);

						if( newprices[i] > 999999999.0 || newprices[i] < -999999999.0 )
						{
							MessageBox.Show( "Az árakat az kiválasztott pénznemre átváltva egy vagy több ár magasabb a program által megengedettnél, ezért művelet nem hajtható végre.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
							return;
						}
					}
					catch( OverflowException )
					{
						return;
					}
				}
			}

			itemsView.Rows.Clear();
			for( int i = 0; i < itemsDataSet.Tables["proformaitems"].Rows.Count; i++ )
			{
				if( itemsDataSet.Tables["proformaitems"].Rows[i].RowState != DataRowState.Deleted )
				{
					itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] = newprices[i];
					addNewItem( itemsDataSet.Tables["proformaitems"].Rows[i] );
				}
			}

			if( !Document.calculatePrices( itemsDataSet.Tables["proformaitems"], currencyBox.SelectedValue.ToString() =="HUF", payMethodBox.SelectedIndex!=0, ref priceBox, ref taxBox, ref totalPriceBox ) )
			{
				itemsView.Rows.Clear();
				for( int i = 0; i < itemsDataSet.Tables["proformaitems"].Rows.Count; i++ )
				{
					if( itemsDataSet.Tables["proformaitems"].Rows[i].RowState != DataRowState.Deleted )
					{
						itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] = oldprices[i];
						addNewItem( itemsDataSet.Tables["proformaitems"].Rows[i] );
					}
				}

				// The currency itself never changed here, so only prices and totals need
				// restoring.
				Document.calculatePrices( itemsDataSet.Tables["proformaitems"], currencyBox.SelectedValue.ToString()=="HUF", payMethodBox.SelectedIndex!=0, ref priceBox, ref taxBox, ref totalPriceBox );
				return;
			}

			// The new rate and the current timestamp are stored only after the totals succeeded.
			// This is also why the stale-rate marker is cleared below.
			currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"] = currencyvalue;
			currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["lastupdate"] = DateTime.Now;

			errorToolTip.SetToolTip( exchangeRateBtn, "" );
			exchangeRateBtn.Image = null;
			exchangeRateBtn.Text = "1 " + currencyBox.SelectedValue.ToString() + " = " + currencyvalue.ToString() + " HUF";

			setDirty();
		}

		private void ProFormaForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A forced close or restart skips the save prompt entirely.
			if( forceclose || Globals.ForceRestart ) return;

			// Only an editable document with unsaved changes prompts. "No" closes and discards,
			// "Cancel" keeps the form open, and "Yes" keeps it open if saving fails.
			if( !locked && isDirty )
			{
				switch( MessageBox.Show( "El kívánja menteni piszkozatként bezárás előtt a szerkesztett díjbekérőt? A nem mentett változtatások elvesznek.", "Mentés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question ) )
				{
				case DialogResult.Cancel:
					e.Cancel = true;
					break;
				case DialogResult.Yes:
					if( !save() ) e.Cancel = true;
					break;
				}
			}
		}

		private void ProFormaForm_FormClosed( object sender, FormClosedEventArgs e )
		{
			// Child forms held in fields are disposed with this form unless they are already
			// disposed.
			if( partnerForm != null && !partnerForm.IsDisposed ) partnerForm.Dispose();
			if( productForm != null && !productForm.IsDisposed ) productForm.Dispose();
			if( addForm != null && !addForm.IsDisposed ) addForm.Dispose();
		}

		private void closeBtn_ButtonClick( object sender, EventArgs e )
		{
			Close();
		}

		private void EnterPress(object sender, KeyPressEventArgs e)
		{
		}

		private void helpBtn_ButtonClick( object sender, EventArgs e )
		{
			// Opens the keyword index of Doc/manual.chm under the application folder.
			Help.ShowHelp( this, Application.StartupPath + Path.DirectorySeparatorChar + "Doc" + Path.DirectorySeparatorChar + "manual.chm", HelpNavigator.KeywordIndex, "díjbekérő" );
		}

		private void optionsBtn_ButtonClick(object sender, EventArgs e)
		{
			optionsForm options = new optionsForm(0);
			options.ShowDialog(this);
			options.Dispose();
		}

		/// <summary>
		/// Clears the form into a blank, editable new pro forma. A locked document is discarded
		/// without asking. Otherwise the user may save first, and both Cancel and a failed save
		/// abort the reset.
		/// </summary>
		private void resetBtn_ButtonClick(object sender, EventArgs e)
		{
			if( !locked )
			{
				DialogResult result = MessageBox.Show( "El kívánja menteni piszkozaatként a jelenlegi díjbekérőt?", "Megerősítés", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
				if( result == DialogResult.Cancel ) return;
				if( result == DialogResult.Yes && !save() ) return;
			}

			itemsView.Rows.Clear();

			// Fresh DataSets replace the old ones. proformaDataSet is left empty, so nothing
			// loaded from the previous document remains.
			itemsDataSet = new DataSet();
            Document.SetProFormaItemsDataSetTableAndColumns( itemsDataSet );
			proformaDataSet = new DataSet();
			Document.calculatePrices( itemsDataSet.Tables["proformaitems"], currencyBox.SelectedValue.ToString()=="HUF", payMethodBox.SelectedIndex!=0, ref priceBox, ref taxBox, ref totalPriceBox );

			formSubTitle.Text = "Új díjbekérő";
			codeBox.Text = "";
			nameBox.Text = "";
			countryBox.Text = "Magyarország";
			areaBox.Text = "";
			cityBox.Text = "";
			addressBox.Text = "";
			// The tax number box gets its fixed digit-group mask back.
			taxnumBox.Mask = "00000000-0-00";
			taxnumBox.Text = "";
			bankBox.Text = "";
			swiftBox.Text = "";
			ibanBox.Text = "";
			ban1Box.Text = "";
			ban2Box.Text = "";
			ban3Box.Text = "";
			eutaxnumBox.Text = "";
			proformaDatePicker.Value = payDatePicker.Value = DateTime.Now;
			payMethodBox.SelectedIndex = -1;
			bilanguageBox.Checked = false;
			// oldSelectedCurrency is reset along with the combo so the next currency change
			// converts from HUF.
			currencyBox.SelectedValue = "HUF";
			oldSelectedCurrency = "HUF";
			errorToolTip.SetToolTip( exchangeRateBtn, "" );
			exchangeRateBtn.Image = null;
			exchangeRateBtn.Text = "";
			exchangeRateBtn.Enabled = false;
			foreignBox.Checked = false;
			isForeign = false;
			printCountLbl.Text = "Nyomtatva: nem";
			// The totals are written explicitly as 0.00.
			taxBox.Text = totalPriceBox.Text = priceBox.Text = String.Format( "{0:0.00}", 0 );
			commentBox.Text = "";

			editMode = false;
			locked = false;
			setEditable( true );
			// This runs last because several field assignments above raise change handlers that
			// call setDirty.
			setUnDirty();
		}

		/// <summary>
		/// Shows the selected grid row's cell values next to the matching table row's values, field
		/// by field, to compare what is displayed with what is stored. The table row is looked up
		/// by the grid's entryid.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if( itemsView.SelectedRows.Count > 0 )
			{
				DataRow itemrow = itemsDataSet.Tables["proformaitems"].Select( "entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString() )[0];

				string infobox = "";

				infobox += "id " + itemsView.SelectedRows[0].Cells["pid"].Value.ToString() + " - " + itemrow["productid"].ToString() + "\n";

				infobox += "quantity " + itemsView.SelectedRows[0].Cells["quantity"].Value.ToString() + " - " + itemrow["productquantity"].ToString() + "\n";

				infobox += "netto price: " + itemsView.SelectedRows[0].Cells["price"].Value.ToString() + " - " + itemrow["productprice"].ToString() + "\n";
				infobox += "brutto price: " + itemsView.SelectedRows[0].Cells["taxprice"].Value.ToString() + " - " + itemrow["producttaxprice"].ToString() + "\n";

				infobox += "netto value: " + itemsView.SelectedRows[0].Cells["value"].Value.ToString() + " - " + itemrow["productvalue"].ToString() + "\n";
				infobox += "brutto value: " + itemsView.SelectedRows[0].Cells["subtotal"].Value.ToString() + " - " + itemrow["productsubtotal"].ToString() + "\n";

				infobox += "tax percentage: " + itemsView.SelectedRows[0].Cells["taxpercentage"].Value.ToString() + " - " + itemrow["producttax"].ToString() + "\n";
				infobox += "tax value: " + itemsView.SelectedRows[0].Cells["taxvalue"].Value.ToString() + " - " + itemrow["producttaxvalue"].ToString() + "\n";
				infobox += "quantity maxvalue: " + ((NumericCell)(object)itemsView.SelectedRows[0].Cells["quantity"]).Maximum.ToString() + "\n\n";

				infobox += "factorynums: " + itemrow["productfactorynums"].ToString() + "\n";
				infobox += "factorynum:  - " + itemrow["productfactorynum"].ToString() + "\n\n";

				infobox += "comment: " + itemrow["productcomment"].ToString() + "\n";

				MessageBox.Show( infobox );
			}
		}

		private void noPayMethodBtn_Click(object sender, EventArgs e)
		{
			// An index of -1 leaves no payment method selected.
			payMethodBox.SelectedIndex = -1;
		}

		/// <summary>
		/// Status can only be changed here on a locked document. The new status is written to the
		/// database first and mirrored locally only on success. If the write fails, the form
		/// closes.
		/// </summary>
		private void statusBox_SelectionChangeCommitted( object sender, EventArgs e )
		{
			if( locked )
			{
				// The combo index is cast directly to ProFormaStatus, so item order must match the
				// enum's values.
				if( DB.Interface.setProFormaStatus( Convert.ToInt32( proformaDataSet.Tables["proformas"].Rows[0]["id"] ), (ProFormaStatus)statusBox.SelectedIndex ) )
				{
					proformaDataSet.Tables["proformas"].Rows[0]["status"] = statusBox.SelectedIndex;
					formSubTitle.Text = proformaDataSet.Tables["proformas"].Rows[0]["proformanum"].ToString() + " - " + statusBox.Text;
				}
				else
				{
					Close();
				}
			}
		}

		/// <summary>
		/// Sets the flag once, so repeated calls add only one asterisk to the title.
		/// </summary>
		private void setDirty()
		{
			if( !isDirty )
			{
				isDirty = true;
				Text += "*";
			}
		}

		private void setUnDirty()
		{
			if( isDirty )
			{
				isDirty = false;
				// TrimEnd removes every trailing asterisk from the title.
				Text = Text.TrimEnd( "*".ToCharArray() );
			}
		}

		/// <summary>
		/// Caps the comment at what fits a 661×400 area in Arial 8. h from Util.MeasureString is
		/// used as the number of characters that fit, and anything beyond is cut.
		/// </summary>
		private void commentBox_TextChanged( object sender, EventArgs e )
		{
			int b, h;
			Util.MeasureString( commentBox.Text, new Font( "Arial", 8 ), new SizeF( 661, 400 ), out b, out h );

			if( commentBox.Text.Length > h )
			{
				int sstart = commentBox.SelectionStart;
				int slength = commentBox.SelectionLength;

				// Assigning Text resets the caret and raises TextChanged again. The selection is
				// therefore saved and restored, and the re-entry finds the text already within the
				// limit.
				commentBox.Text = commentBox.Text.Substring( 0, h );

				commentBox.SelectionStart = sstart;
				commentBox.SelectionLength = slength;

				commentBox.ScrollToCaret();
			}
			setDirty();
		}

		private void commentCopyBtn_Click( object sender, EventArgs e )
		{
			// Copies the selection if there is one, otherwise the whole text. An empty box copies
			// nothing.
			if( commentBox.SelectionLength > 0 )
			{
				Clipboard.SetText( commentBox.Text.Substring( commentBox.SelectionStart, commentBox.SelectionLength ) );
			}
			else
			{
				if( commentBox.TextLength > 0 )
				{
					Clipboard.SetText( commentBox.Text );
				}
			}
		}

		private void commentPasteBtn_Click( object sender, EventArgs e )
		{
			if( Clipboard.ContainsText() )
			{
				// Replaces the selection with the clipboard text. The result still passes through
				// the length cap in commentBox_TextChanged.
				commentBox.Text = commentBox.Text.Substring( 0, commentBox.SelectionStart ) + Clipboard.GetText() + commentBox.Text.Substring( commentBox.SelectionStart + commentBox.SelectionLength );
			}
		}

		private void commentTemplatesBtn_Click( object sender, EventArgs e )
		{
			// The template picker is created on first use and then reused for later clicks.
			if( commentForm == null ) commentForm = new SharedControls.SelectCommentForm( CommentType.DocumentComment );
			
			if( commentForm.ShowDialog(this) == DialogResult.OK )
			{
				// A line break separates an appended template only from existing text.
				if( commentBox.TextLength > 0 ) commentBox.AppendText( "\r\n" );

				commentBox.AppendText(commentForm.SelectedComment);
			}
		}

		private void editCommentBtn_Click(object sender, EventArgs e)
		{
			// The editor is opened with the same 661×400 size used for the comment length cap, and
			// its result replaces the comment only on OK.
			using( TextEditorDialog commenteditor = new TextEditorDialog( "Díjbekérő megjegyzések szerkesztése", "Itt adhatja meg az díjbekérőre kerülő megjegyzést.", commentBox.Text, true, 661, 400, "" ) )
			{
                if (commenteditor.ShowDialog(this) == DialogResult.OK)
                {
                    commentBox.Text = commenteditor.edittext;
                }
			}
		}

		private void bilanguageBox_CheckedChanged(object sender, EventArgs e)
		{
			engname.Visible = bilanguageBox.Checked;
		}

		private void payDatePicker_ValueChanged(object sender, EventArgs e)
		{
			// The pay date and "at sight" options are kept as opposites. Each handler writes only
			// when the two agree, so the other handler's check finds them already differing and
			// the events stop after one round.
			if( atsightBox.Checked == payDatePicker.Checked ) atsightBox.Checked = !payDatePicker.Checked;
			setDirty();
		}

		private void atsightBox_CheckedChanged(object sender, EventArgs e)
		{
			if( payDatePicker.Checked == atsightBox.Checked ) payDatePicker.Checked = !atsightBox.Checked;
			setDirty();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
	}
}
