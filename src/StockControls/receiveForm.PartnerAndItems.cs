/*
 * Drives the partner section and the item grid of the receive form. Partner boxes mark the form
 * dirty, and most also re-run validatePartner on every change. Key handlers move focus through the
 * three-part bank account number and on to the IBAN, tax number and EU tax number boxes. A partner
 * is either loaded from selectPartnerForm through loadPartner, or saved as a new one, after which
 * its returned code is shown in codeBox. Each item lives twice: as a row in the "receiveitems"
 * DataTable and as a matching itemsView row, linked by entryid. Add, copy, modify and delete keep
 * both in step and call Document.calculatePrices to refresh the total boxes, and add, copy and
 * modify undo the latest change when that call returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Szamlazo.InvoiceControls;
using Szamlazo.SharedControls;

namespace Szamlazo.StockControls
{
    public partial class receiveForm : ExtendedForm
    {
        /// <summary>
        /// Return skips straight to the IBAN box. Backspace in an already empty second part moves
        /// focus back to the first part, so deleting can run on across the segments.
        /// </summary>
        private void ban2Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ibanBox.Focus();
            }

            if (ban2Box.TextLength == 0 && e.KeyCode == Keys.Back)
            {
                ban1Box.Focus();
            }
        }

        /// <summary>
        /// This runs on KeyUp, so TextLength already counts the character just typed. Once the part
        /// holds 8 characters, focus jumps to the third part. Backspace is excluded so that
        /// deleting down to 8 characters does not push focus forward.
        /// </summary>
        private void ban2Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (ban2Box.TextLength == 8 && e.KeyCode != Keys.Back)
            {
                ban3Box.Focus();
            }
        }

        /// <summary>
        /// Mirrors the second part: Return goes to the IBAN box, and Backspace in an empty third
        /// part steps back to the second part.
        /// </summary>
        private void ban3Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ibanBox.Focus();
            }

            if (ban3Box.TextLength == 0 && e.KeyCode == Keys.Back)
            {
                ban2Box.Focus();
            }
        }

        /// <summary>
        /// Return moves on from the IBAN box to the tax number box.
        /// </summary>
        private void ibanBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                taxnumBox.Focus();
            }
        }

        /// <summary>
        /// Return moves on from the tax number box to the EU tax number box.
        /// </summary>
        private void taxnumBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                eutaxnumBox.Focus();
            }
        }

        /// <summary>
        /// Name, city, address, bank and EU tax number changes only mark the form dirty; these
        /// boxes do not trigger validatePartner.
        /// </summary>
        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
        }

        /// <summary>
        /// Area is one of the fields that re-runs validatePartner on each change, alongside SWIFT,
        /// the three account parts, IBAN, tax number and country.
        /// </summary>
        private void areaBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
            this.validatePartner();
        }

        private void cityBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
        }

        private void addressBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
        }

        private void bankBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
        }

        private void swiftBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
            this.validatePartner();
        }

        private void ban1Box_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
            this.validatePartner();
        }

        private void ban2Box_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
            this.validatePartner();
        }

        private void ban3Box_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
            this.validatePartner();
        }

        private void ibanBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
            this.validatePartner();
        }

        /// <summary>
        /// Text longer than 20 characters is cut to its first 20, so a pasted 25-character value
        /// ends up with 20. Assigning Text raises this handler again, and that inner call finds 20
        /// or fewer characters and runs setDirty and validatePartner before the outer call does the
        /// same.
        /// </summary>
        private void taxnumBox_TextChanged(object sender, EventArgs e)
        {
            if (taxnumBox.Text.Length > 20)
            {
                taxnumBox.Text = taxnumBox.Text.Substring(0, 20);
            }

            this.setDirty();
            this.validatePartner();
        }

        private void eutaxnumBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
        }

        /// <summary>
        /// The country "Magyarország" gets the fixed 8-1-2 digit tax number mask, and any other
        /// country gets no mask, so free text is allowed. This event fires only on a user's
        /// committed selection, which is why loadPartner and clearPartnerBtn_Click set the mask
        /// themselves.
        /// </summary>
        private void countryBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            taxnumBox.Mask = countryBox.SelectedItem.ToString() == "Magyarország" ? "00000000-0-00" : string.Empty;
            this.setDirty();
            this.validatePartner();
        }

        /// <summary>
        /// The selection dialog is created once and then reused, so it keeps its state between
        /// openings. The partner is loaded only when the dialog closes with OK.
        /// </summary>
        private void selectPartnerBtn_Click(object sender, EventArgs e)
        {
            if (this.partnerForm == null)
            {
                this.partnerForm = new selectPartnerForm();
            }

            if (this.partnerForm.ShowDialog(this) == DialogResult.OK)
            {
                this.loadPartner(this.partnerForm.SelectedPartner);
            }
        }

        /// <summary>
        /// Only a partner without a code can be saved. A filled codeBox shows an error, while a
        /// failed validatePartner or an empty name, city or address simply returns without saving.
        /// </summary>
        private void savePartnerBtn_Click(object sender, EventArgs e)
        {
            if (codeBox.TextLength > 0)
            {
                MessageBox.Show(
                    "Csak újonnan megadott, vevőkóddal nem rendelkező partner adatait lehet elmenteni. Meglévő partner adatai a Partnerek törzsben frissíthetőek.",
                    "Hiba",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }

            if (!this.validatePartner())
            {
                return;
            }

            if (nameBox.TextLength == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0)
            {
                return;
            }

            // Fields this form does not edit, such as district, lot and door, are stored as empty
            // strings, and the discount as 0.
            Partner partner = default;
            partner.code = string.Empty;
            partner.name = nameBox.Text;
            partner.area = areaBox.Text;
            partner.city = cityBox.Text;
            partner.address = addressBox.Text;
            partner.district = string.Empty;
            partner.location = string.Empty;
            partner.locationType = string.Empty;
            partner.lot = string.Empty;
            partner.building = string.Empty;
            partner.stairway = string.Empty;
            partner.level = string.Empty;
            partner.door = string.Empty;
            partner.country = countryBox.Text;
            partner.bank = bankBox.Text;
            partner.swift = swiftBox.Text;
            // The account number is stored as three hyphen-joined parts, and an empty third part
            // becomes eight zeros. For example, "11111111", "22222222" and an empty third box give
            // "11111111-22222222-00000000". If the first part is empty, the whole number is stored
            // empty, whatever the other parts hold.
            if (ban1Box.TextLength > 0)
            {
                partner.ban = ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text : "00000000");
            }
            else
            {
                partner.ban = string.Empty;
            }

            partner.iban = ibanBox.Text;
            // Spaces and hyphens are trimmed only at the two ends. Hyphens inside the number are
            // kept.
            partner.taxnum = taxnumBox.Text.Trim(" -".ToCharArray());
            partner.eutaxnum = eutaxnumBox.Text;
            partner.discount = 0;
            // savePartner returns the new partner code. Any value below 1 is treated as a failure,
            // and codeBox stays empty.
            int partnerCode = DB.Interface.savePartner(partner);

            if (partnerCode < 1)
            {
                return;
            }

            // The code is zero-padded to five digits, so 42 becomes "00042". A filled codeBox also
            // makes the first guard reject a second save of the same partner.
            codeBox.Text = partnerCode.ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// Resets the section to an empty partner with the country "Magyarország". The mask is
        /// restored before Text is cleared. partnerDiscount returns to 0, so items added afterwards
        /// carry no partner discount.
        /// </summary>
        private void clearPartnerBtn_Click(object sender, EventArgs e)
        {
            codeBox.Text = string.Empty;
            nameBox.Text = string.Empty;
            areaBox.Text = string.Empty;
            cityBox.Text = string.Empty;
            addressBox.Text = string.Empty;
            bankBox.Text = string.Empty;
            swiftBox.Text = string.Empty;
            ban1Box.Text = string.Empty;
            ban2Box.Text = string.Empty;
            ban3Box.Text = string.Empty;
            ibanBox.Text = string.Empty;
            taxnumBox.Mask = "00000000-0-00";
            taxnumBox.Text = string.Empty;
            eutaxnumBox.Text = string.Empty;
            countryBox.Text = "Magyarország";
            this.partnerDiscount = 0;
        }

        /// <summary>
        /// Copies a Partner into the boxes. The mask is chosen from the country before taxnum is
        /// assigned, so the stored number is fitted into the matching mask. Because these are Text
        /// assignments, the TextChanged handlers mark the form dirty and run validation as the
        /// boxes fill.
        /// </summary>
        private void loadPartner(Partner partner)
        {
            codeBox.Text = partner.code;
            nameBox.Text = partner.name;
            countryBox.Text = partner.country;
            areaBox.Text = partner.area;
            cityBox.Text = partner.city;
            addressBox.Text = partner.address;
            bankBox.Text = partner.bank;
            taxnumBox.Mask = partner.country == "Magyarország" ? "00000000-0-00" : string.Empty;
            taxnumBox.Text = partner.taxnum;

            // Only a value that splits into exactly three parts fills the account boxes. Any other
            // shape clears all three, and that includes an empty string, which splits into a
            // single element.
            string[] ban = partner.ban.Split('-');
            if (ban.Length == 3)
            {
                ban1Box.Text = ban[0];
                ban2Box.Text = ban[1];
                ban3Box.Text = ban[2];
            }
            else
            {
                ban1Box.Text = string.Empty;
                ban2Box.Text = string.Empty;
                ban3Box.Text = string.Empty;
            }

            ibanBox.Text = partner.iban;
            swiftBox.Text = partner.swift;
            eutaxnumBox.Text = partner.eutaxnum;
            // The discount is stored for items added later. Rows already in the grid are not
            // recalculated.
            this.partnerDiscount = partner.discount;
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            this.addSelectedProduct();
        }

        /// <summary>
        /// The exchange rate is looked up by the selected currency's iso value, and taking [0]
        /// requires that currency to be present in the currencies table. The dialog is built once,
        /// so resetForm pushes the current discount, currency and rate on every opening; the
        /// constructor arguments apply only to the first one.
        /// </summary>
        private void addNewBtn_ButtonClick(object sender, EventArgs e)
        {
            double exchangeRate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue + "'")[0]["value"]);

            if (this.addForm == null)
            {
                this.addForm = new AddItemForm(this.partnerDiscount, currencyBox.SelectedValue.ToString(), exchangeRate, DocumentTransactionType.Incoming, false);
            }

            this.addForm.resetForm(this.partnerDiscount, currencyBox.SelectedValue.ToString(), exchangeRate);

            if (this.addForm.ShowDialog(this) == DialogResult.OK)
            {
                this.addItem(this.addForm.SelectedProduct);
            }
        }

        /// <summary>
        /// Only the first selected row is modified. Its pid and entryid are read from the grid's
        /// hidden cells.
        /// </summary>
        private void modifyBtn_Click(object sender, EventArgs e)
        {
            if (itemsView.SelectedRows.Count > 0)
            {
                this.modifyItem(Convert.ToInt32(itemsView.SelectedRows[0].Cells["pid"].Value), Convert.ToInt32(itemsView.SelectedRows[0].Cells["entryid"].Value));
            }
        }

        private void copyBtn_Click(object sender, EventArgs e)
        {
            this.copyItem();
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            this.deleteItem();
        }

        /// <summary>
        /// Builds a grid row from a row already added to the receiveitems table. Stock type codes
        /// 0, 1 and 2 map to their labels, and any other code leaves the stockType cell empty.
        /// </summary>
        private void addNewItem(DataRow productRow)
        {
            DataGridViewRow newRow = itemsView.Rows[itemsView.Rows.Add()];
            newRow.Cells["pid"].Value = productRow["productid"];
            newRow.Cells["entryid"].Value = productRow["entryid"];
            newRow.Cells["code"].Value = productRow["productcode"];
            newRow.Cells["name"].Value = productRow["productname"];
            newRow.Cells["engname"].Value = productRow["productengname"];
            newRow.Cells["quantity"].Value = Convert.ToDouble(productRow["productquantity"]);
            newRow.Cells["unit"].Value = productRow["productunit"];
            switch (Convert.ToInt32(productRow["productstocktype"]))
            {
                case 0:
                    newRow.Cells["stockType"].Value = "Nincs készletkezelés";
                    break;
                case 1:
                    newRow.Cells["stockType"].Value = "Laza kezelés";
                    break;
                case 2:
                    newRow.Cells["stockType"].Value = "Szigorú kezelés";
                    break;
            }

            // Without factory numbers, quantity stays editable unless the unit is "-". With
            // factory numbers, the JSON array of serials is shown comma-separated and quantity is
            // locked, because it equals the number of serials.
            if (Convert.ToInt32(productRow["productfactorynums"]) == 0)
            {
                newRow.Cells["factoryNum"].Value = "-";
                newRow.Cells["quantity"].ReadOnly = productRow["productunit"].ToString() == "-";
            }
            else
            {
                newRow.Cells["factoryNum"].Value = string.Join(", ", JsonConvert.DeserializeObject<string[]>(productRow["productfactorynum"].ToString()));
                newRow.Cells["quantity"].ReadOnly = true;
            }

            // For a foreign document, every row shows the fixed export label instead of the
            // product's tax name.
            if (this.isForeign)
            {
                newRow.Cells["taxpercentage"].Value = "Áfamentes export";
            }
            else
            {
                newRow.Cells["taxpercentage"].Value = productRow["producttaxname"];
            }

            newRow.Cells["price"].Value = Convert.ToDouble(productRow["productprice"]);
            newRow.Cells["importnum"].Value = productRow["productimportnum"];
            // calculatePricesInDataSet must run here, because the next lines read producttaxprice,
            // productvalue, producttaxvalue and productsubtotal back from the same row.
            calculatePricesInDataSet(productRow, false);
            newRow.Cells["taxprice"].Value = Convert.ToDouble(productRow["producttaxprice"]);
            newRow.Cells["value"].Value = Convert.ToDouble(productRow["productvalue"]);
            newRow.Cells["taxvalue"].Value = Convert.ToDouble(productRow["producttaxvalue"]);
            // After this, quantity limits are set: the maximum is floor(999999999999 / (subtotal /
            // quantity)), and the minimum is its negative. For example, a subtotal of 12700 for 10
            // units gives 1270 per unit and a maximum of 787401574. The taxprice limit is
            // 999999999 × (1 + tax/100), so a tax of 27 allows ±1269999998.73. The quantity
            // formatter is chosen by unit.
            newRow.Cells["subtotal"].Value = Convert.ToDouble(productRow["productsubtotal"]);

            ((NumericCell)newRow.Cells["quantity"]).Maximum = Math.Abs(
                Math.Floor(
                    (999999999999D / (Convert.ToDouble(productRow["productsubtotal"]) / Convert.ToDouble(productRow["productquantity"])))));
            ((NumericCell)newRow.Cells["quantity"]).Minimum = -1 * ((NumericCell)newRow.Cells["quantity"]).Maximum;

            ((NumericCell)newRow.Cells["taxprice"]).Maximum = Math.Abs(999999999D * (1 + (Convert.ToDouble(productRow["producttax"]) / 100)));
            ((NumericCell)newRow.Cells["taxprice"]).Minimum = -1 * ((NumericCell)newRow.Cells["taxprice"]).Maximum;

            ((NumericCell)newRow.Cells["quantity"]).Formatter = UnitFormatters.Get(productRow["productunit"].ToString());
        }

        /// <summary>
        /// Handles a multi-selection. Each product gets the partner discount, and its price is
        /// divided by the exchange rate, so 40000 at a rate of 400 becomes 100. If a converted
        /// price falls outside ±999999999, a warning is shown and the method returns: products
        /// earlier in the list stay added, and the rest are skipped.
        /// </summary>
        private void addSelectedProduct()
        {
            if (this.productForm == null)
            {
                this.productForm = new selectProductForm(DocumentTransactionType.Incoming, false);
            }

            DialogResult dResult = this.productForm.ShowDialog(this);
            if (dResult == DialogResult.OK)
            {
                foreach (Product selected in this.productForm.SelectedProducts)
                {
                    Product product = selected;
                    product.discount = this.partnerDiscount;
                    // The rate is looked up again for each product inside the loop. It always uses
                    // the currently selected currency.
                    double exchangeRate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);

                    try
                    {
                        double calculatedPrice = product.price / exchangeRate;
                        if (calculatedPrice > 999999999D || calculatedPrice < -999999999D)
                        {
                            MessageBox.Show("A kiválasztott termék ára a számla pénznemére átváltva túl magas, ezért nem adható hozzá.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        product.price = calculatedPrice;
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show("A kiválasztott termék ára a számla pénznemére átváltva túl magas, ezért nem adható hozzá.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    this.addItem(product);
                }
            }
        }

        /// <summary>
        /// A product that needs factory numbers but has none is dropped without a message.
        /// factorynumArray is read before any other check, so it must not be null.
        /// </summary>
        private void addItem(Product product)
        {
            int listCount = product.factorynumArray.Length;
            if (product.factorynums == 1 && listCount < 1)
            {
                return;
            }

            DataRow newRow = itemsDataSet.Tables["receiveitems"].NewRow();
            newRow["productid"] = product.id;
            newRow["productcode"] = product.code;
            newRow["productname"] = product.name;
            newRow["productengname"] = product.engname;
            newRow["productunit"] = product.unit;
            newRow["productprice"] = product.price;
            newRow["producttax"] = product.tax;
            newRow["producttaxname"] = product.taxname;
            // For serial-tracked products, the quantity is the number of serials, not
            // product.quantity.
            newRow["productquantity"] = product.factorynums == 0 ? product.quantity : listCount;
            newRow["productimportnum"] = product.importnum;

            // When the stock control module is off, stock type and factory-number data are forced
            // to 0 and "[]", so every row keeps a parseable JSON array either way.
            if (Settings.Module.StockControl)
            {
                newRow["productstocktype"] = product.stockType;
                newRow["productfactorynums"] = product.factorynums;
                newRow["productfactorynum"] = JsonConvert.SerializeObject(product.factorynumArray);
            }
            else
            {
                newRow["productstocktype"] = 0;
                newRow["productfactorynums"] = 0;
                newRow["productfactorynum"] = "[]";
            }

            // An empty comment is stored as DBNull. ProductFromDataRow turns that back into an
            // empty string.
            if (product.comment.Length > 0)
            {
                newRow["productcomment"] = product.comment;
            }
            else
            {
                newRow["productcomment"] = DBNull.Value;
            }

            newRow["productgroup"] = product.group;

            // The table row is added first, and the grid row is then built from it, so both exist
            // when the totals are computed.
            itemsDataSet.Tables["receiveitems"].Rows.Add(newRow);
            this.addNewItem(newRow);

            // The flags passed are whether the currency is HUF and whether the payment method
            // index is not 0. The three total boxes are updated by ref. On false, both copies of
            // the new item are removed again; the grid row is the last one, since addNewItem
            // appended it.
            if (!Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
            {
                MessageBox.Show("A legutóbb hozzáadott termékkel a számla végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                itemsDataSet.Tables["receiveitems"].Rows.Remove(newRow);
                itemsView.Rows.RemoveAt(itemsView.Rows.Count - 1);
                return;
            }

            // Leaves the new row's quantity cell in edit mode, ready for typing.
            itemsView.Focus();
            itemsView.CurrentCell = itemsView.Rows[itemsView.Rows.Count - 1].Cells["quantity"];
            itemsView.BeginEdit(true);
        }

        /// <summary>
        /// The item is found by entryid in the table, and [0] requires a match. The shared
        /// AddItemForm is loaded with the row's product through setProduct. An exception from
        /// ShowDialog ends the method with nothing changed.
        /// </summary>
        private void modifyItem(int pid, int entryid)
        {
            double exchangeRate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            string filter = string.Format("entryid = '{0}'", entryid);
            DataRow oldRow = itemsDataSet.Tables["receiveitems"].Select(filter)[0];

            if (this.addForm == null)
            {
                this.addForm = new AddItemForm(this.partnerDiscount, currencyBox.SelectedValue.ToString(), exchangeRate, DocumentTransactionType.Incoming, false);
            }

            this.addForm.setProduct(currencyBox.SelectedValue.ToString(), exchangeRate, ProductFromDataRow(oldRow));
            DialogResult result;
            try
            {
                result = this.addForm.ShowDialog(this);
            }
            catch (Exception)
            {
                return;
            }

            if (result == DialogResult.OK)
            {
                // Takes a detached snapshot of every column. It is never added to the table and
                // exists only so the edit can be undone if the totals fail.
                DataRow preEditRow = itemsDataSet.Tables["receiveitems"].NewRow();
                for (int i = 0; i < preEditRow.Table.Columns.Count; i++)
                {
                    preEditRow[i] = oldRow[i];
                }

                oldRow["productid"] = this.addForm.SelectedProduct.id;
                oldRow["productcode"] = this.addForm.SelectedProduct.code;
                oldRow["productname"] = this.addForm.SelectedProduct.name;
                oldRow["productengname"] = this.addForm.SelectedProduct.engname;
                oldRow["productunit"] = this.addForm.SelectedProduct.unit;
                oldRow["productstocktype"] = this.addForm.SelectedProduct.stockType;
                oldRow["productfactorynums"] = this.addForm.SelectedProduct.factorynums;

                // A product without factory numbers stores the empty JSON array "[]", so later
                // deserialisation always gets a valid array.
                if (this.addForm.SelectedProduct.factorynums == 0)
                {
                    oldRow["productfactorynum"] = "[]";
                }
                else
                {
                    oldRow["productfactorynum"] = JsonConvert.SerializeObject(this.addForm.SelectedProduct.factorynumArray);
                }

                oldRow["productprice"] = this.addForm.SelectedProduct.price;
                oldRow["producttax"] = this.addForm.SelectedProduct.tax;
                oldRow["producttaxname"] = this.addForm.SelectedProduct.taxname;
                oldRow["productimportnum"] = this.addForm.SelectedProduct.importnum;
                oldRow["productquantity"] = this.addForm.SelectedProduct.quantity;

                if (this.addForm.SelectedProduct.comment.Length > 0)
                {
                    oldRow["productcomment"] = this.addForm.SelectedProduct.comment;
                }
                else
                {
                    oldRow["productcomment"] = DBNull.Value;
                }

                oldRow["productgroup"] = this.addForm.SelectedProduct.group;
                // Recomputes the row's derived price columns before the document totals are
                // recalculated.
                this.calculatePricesInDataSet(oldRow, false);

                if (!Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    // The rollback copies back every column, derived prices included, so the row
                    // matches its pre-edit state.
                    for (int i = 0; i < preEditRow.Table.Columns.Count; i++)
                    {
                        oldRow[i] = preEditRow[i];
                    }

                    MessageBox.Show("A számla végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // The grid is refreshed from oldRow in both cases, so after a rollback it shows
                // the restored values. It assumes the selected grid row is still the one being
                // edited.
                itemsView.SelectedRows[0].Cells["pid"].Value = oldRow["productid"];
                itemsView.SelectedRows[0].Cells["entryid"].Value = oldRow["entryid"];
                itemsView.SelectedRows[0].Cells["importnum"].Value = oldRow["productimportnum"];
                itemsView.SelectedRows[0].Cells["code"].Value = oldRow["productcode"];
                itemsView.SelectedRows[0].Cells["name"].Value = oldRow["productname"];
                itemsView.SelectedRows[0].Cells["engname"].Value = oldRow["productengname"];
                itemsView.SelectedRows[0].Cells["quantity"].Value = Convert.ToDouble(oldRow["productquantity"]);
                itemsView.SelectedRows[0].Cells["unit"].Value = oldRow["productunit"];
                itemsView.SelectedRows[0].Cells["price"].Value = Convert.ToDouble(oldRow["productprice"]);
                itemsView.SelectedRows[0].Cells["taxprice"].Value = oldRow["producttaxprice"];
                itemsView.SelectedRows[0].Cells["value"].Value = Convert.ToDouble(oldRow["productvalue"]);

                // Foreign documents keep the export label set in addNewItem, so taxpercentage is
                // updated only for domestic ones.
                if (!this.isForeign)
                {
                    itemsView.SelectedRows[0].Cells["taxpercentage"].Value = oldRow["producttaxname"];
                }

                itemsView.SelectedRows[0].Cells["taxvalue"].Value = Convert.ToDouble(oldRow["producttaxvalue"]);
                itemsView.SelectedRows[0].Cells["subtotal"].Value = Convert.ToDouble(oldRow["productsubtotal"]);
                switch (Convert.ToInt32(oldRow["productstocktype"]))
                {
                    case 0:
                        itemsView.SelectedRows[0].Cells["stockType"].Value = "Nincs készletkezelés";
                        break;
                    case 1:
                        itemsView.SelectedRows[0].Cells["stockType"].Value = "Laza kezelés";
                        break;
                    case 2:
                        itemsView.SelectedRows[0].Cells["stockType"].Value = "Szigorú kezelés";
                        break;
                }

                // Here quantity becomes editable whenever there are no factory numbers, whatever
                // the unit.
                if (Convert.ToInt32(oldRow["productfactorynums"]) == 0)
                {
                    itemsView.SelectedRows[0].Cells["factoryNum"].Value = "-";
                    itemsView.SelectedRows[0].Cells["quantity"].ReadOnly = false;
                }
                else
                {
                    itemsView.SelectedRows[0].Cells["factoryNum"].Value = string.Join(", ", JsonConvert.DeserializeObject<string[]>(oldRow["productfactorynum"].ToString()));
                    itemsView.SelectedRows[0].Cells["quantity"].ReadOnly = true;
                }

                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum = Math.Abs(
                    Math.Floor(
                        (999999999999D / (Convert.ToDouble(oldRow["productsubtotal"]) / Convert.ToDouble(oldRow["productquantity"])))));
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum;

                ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Maximum = Math.Abs(999999999D * (1 + (Convert.ToDouble(oldRow["producttax"]) / 100)));
                ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Minimum = -1 * ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Maximum;
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Formatter = UnitFormatters.Get(oldRow["productunit"].ToString());
                // The form is marked dirty after any confirmed dialog, even one whose changes were
                // rolled back.
                this.setDirty();
                itemsView.Focus();
                itemsView.CurrentCell = itemsView.SelectedRows[0].Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Does nothing while a cell is being edited. Otherwise it deletes the table row matched by
        /// entryid, removes the grid row and recalculates the totals, ignoring their result.
        /// </summary>
        private void deleteItem()
        {
            if (itemsView.IsCurrentCellInEditMode)
            {
                return;
            }

            if (itemsView.SelectedRows.Count > 0)
            {
                itemsDataSet.Tables["receiveitems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value)[0].Delete();
                itemsView.Rows.Remove(itemsView.SelectedRows[0]);
                this.setDirty();

                Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            }
        }

        /// <summary>
        /// Duplicates the selected item. Derived price columns are not copied; addNewItem fills
        /// them through calculatePricesInDataSet.
        /// </summary>
        private void copyItem()
        {
            if (itemsView.SelectedRows.Count > 0)
            {
                DataRow sourceRow = itemsDataSet.Tables["receiveitems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString())[0];
                DataRow newRow = itemsDataSet.Tables["receiveitems"].NewRow();
                newRow["productid"] = sourceRow["productid"];
                newRow["productcode"] = sourceRow["productcode"];
                newRow["productname"] = sourceRow["productname"];
                newRow["productengname"] = sourceRow["productengname"];
                newRow["productunit"] = sourceRow["productunit"];
                newRow["productprice"] = sourceRow["productprice"];
                newRow["producttax"] = sourceRow["producttax"];
                newRow["producttaxname"] = sourceRow["producttaxname"];
                newRow["productquantity"] = sourceRow["productquantity"];
                newRow["productimportnum"] = sourceRow["productimportnum"];
                // DataTable column lookup falls back to a case-insensitive match, so this name
                // reaches the productstocktype column.
                newRow["productStockType"] = sourceRow["productStockType"];
                newRow["productfactorynums"] = sourceRow["productfactorynums"];

                // Serial numbers cannot be shared, so a serial-tracked copy asks for new ones, and
                // the quantity becomes their count. Cancelling that dialog aborts the copy with
                // nothing added. Other products get "[]" and the copied quantity.
                if (Convert.ToInt32(sourceRow["productfactorynums"]) == 1)
                {
                    inputFactoryNumsForm inputForm = new inputFactoryNumsForm(sourceRow["productname"].ToString(), 0, Convert.ToDouble(sourceRow["productprice"]), Convert.ToDouble(sourceRow["producttax"]));

                    if (inputForm.ShowDialog() == DialogResult.OK)
                    {
                        string[] temp = new string[inputForm.factoryNums.Count];
                        inputForm.factoryNums.CopyTo(temp, 0);
                        newRow["productfactorynum"] = JsonConvert.SerializeObject(temp);
                        newRow["productquantity"] = temp.Length;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    newRow["productfactorynum"] = "[]";
                }

                newRow["productcomment"] = sourceRow["productcomment"];
                newRow["productgroup"] = sourceRow["productgroup"];
                itemsDataSet.Tables["receiveitems"].Rows.Add(newRow);
                this.addNewItem(newRow);

                // This uses the same check as addItem: if the totals exceed the limit, the copy is
                // removed from both the table and the last grid row.
                if (!Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    MessageBox.Show("A legutóbb hozzáadott termékkel a számla végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    itemsDataSet.Tables["receiveitems"].Rows.Remove(newRow);
                    itemsView.Rows.RemoveAt(itemsView.Rows.Count - 1);
                    return;
                }

                itemsView.Focus();
                itemsView.CurrentCell = itemsView.Rows[itemsView.Rows.Count - 1].Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Reverses the addItem mapping. For serial-tracked rows, the quantity is recomputed from
        /// the serial array's length rather than taken from the stored quantity. A DBNull comment
        /// converts to an empty string.
        /// </summary>
        public static Product ProductFromDataRow(DataRow itemRow)
        {
            Product product = default;
            product.id = Convert.ToInt32(itemRow["productid"]);
            product.name = itemRow["productname"].ToString();
            product.engname = itemRow["productengname"].ToString();
            product.code = itemRow["productcode"].ToString();
            product.importnum = itemRow["productimportnum"].ToString();
            product.unit = itemRow["productunit"].ToString();
            product.price = Convert.ToDouble(itemRow["productprice"]);
            product.tax = Convert.ToDouble(itemRow["producttax"]);
            product.taxname = itemRow["producttaxname"].ToString();
            product.stockType = Convert.ToInt32(itemRow["productstocktype"]);
            product.factorynums = Convert.ToInt32(itemRow["productfactorynums"]);
            product.factorynumArray = JsonConvert.DeserializeObject<string[]>(itemRow["productfactorynum"].ToString());
            product.quantity = product.factorynums == 0 ? Convert.ToDouble(itemRow["productquantity"]) : product.factorynumArray.Length;
            product.comment = itemRow["productcomment"].ToString();
            product.group = itemRow["productgroup"].ToString();
            return product;
        }

        /// <summary>
        /// Ignores the header row (index -1) and locked forms. In columns 6, 10 and 11, a
        /// double-click starts in-place editing of that cell. Elsewhere, it opens the modify dialog
        /// for a selected row with a non-empty pid.
        /// </summary>
        private void itemsView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.locked && e.RowIndex > -1 && e.ColumnIndex != 6 && e.ColumnIndex != 10 && e.ColumnIndex != 11 &&
                itemsView.SelectedRows.Count > 0 && itemsView.SelectedRows[0].Cells["pid"].Value.ToString() != string.Empty)
            {
                this.modifyItem(int.Parse(itemsView.SelectedRows[0].Cells["pid"].Value.ToString()), int.Parse(itemsView.SelectedRows[0].Cells["entryid"].Value.ToString()));
            }

            if (!this.locked && e.RowIndex > -1)
            {
                if (e.ColumnIndex == 6 || e.ColumnIndex == 10 || e.ColumnIndex == 11)
                {
                    if (itemsView.SelectedRows.Count > 0)
                    {
                        itemsView.CurrentCell = itemsView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        itemsView.BeginEdit(true);
                    }
                }
            }
        }
    }
}
