/*
 * Handles the partner block and the item grid of the invoice form. Enter-key handlers move focus
 * through the partner fields, and the area and city boxes fill each other from the Constants
 * lookup tables. Text changes mark the form dirty and, for fields that affect validity, rerun
 * validatePartner. Partners come in through loadPartner from the selection dialog, or are saved as
 * new records by savePartnerBtn_Click. Products become rows in itemsDataSet's "items" table
 * through addItem, then grid rows through addNewItem, and Document.calculatePrices retotals the
 * whole table after each addition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Net.Mail;
using System.Diagnostics;
using Szamlazo;
using Szamlazo.SharedControls;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Szamlazo.InvoiceControls
{
    public partial class invoiceForm : ExtendedForm
    {
        /// <summary>
        /// Enter moves focus through the partner fields in this order: name, area, city, address,
        /// bank, swift, ban1, iban, taxnum, gtaxnum, eutaxnum.
        /// </summary>
        private void nameBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                areaBox.Focus();
        }

        private void areaBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The lookup only runs when the city is still empty and the code has exactly four
                // characters, so a city the user typed is never overwritten.
                if (cityBox.Text == "" && areaBox.Text.Length == 4)
                {
                    try
                    {
                        // Non-numeric input such as "12a4" throws FormatException here; the catch
                        // below ignores it and only the focus change happens.
                        int areaCode = int.Parse(areaBox.Text);
                        string city = "";

                        // Codes below 2000 are filled as Budapest. If the areaCodes table also
                        // holds the code, the lookup below runs afterwards and its city replaces
                        // this value.
                        if (areaCode < 2000)
                        {
                            cityBox.Text = "Budapest";
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                        if (Constants.areaCodes.TryGetValue(areaCode, out city))
                        {
                            cityBox.Text = city;
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                    }
                    catch (System.FormatException) { }
                }
                // Focus moves to the city box whether or not a city was found.
                cityBox.Focus();
            }
        }

        private void cityBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Works in reverse of the area lookup: it fills the area code from the city name,
                // but only while the area box is empty.
                if (areaBox.Text == "" && cityBox.Text.Length > 0)
                {
                    try
                    {
                        int areaCode = 0;
                        string city = cityBox.Text;
                        // The match is on the city text exactly as typed. If the name is not in
                        // the table, the area stays empty.
                        if (Constants.cityCodes.TryGetValue(city, out areaCode))
                        {
                            areaBox.Text = areaCode.ToString();
                        }
                    }
                    catch (System.FormatException) { }
                }
                addressBox.Focus();
            }
        }

        private void addressBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                bankBox.Focus();
        }

        private void bankBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                swiftBox.Focus();
        }

        private void swiftBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                ban1Box.Focus();
        }

        /// <summary>
        /// Enter in any of the three account-number segments jumps straight to the IBAN box and
        /// skips the remaining segments.
        /// </summary>
        private void ban1Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                ibanBox.Focus();
        }

        private void ban1Box_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter is ignored here so that only typed characters trigger the automatic advance
            // below.
            if (e.KeyCode == Keys.Enter)
                return;

            // When the first segment reaches 8 characters, focus moves on to the second. Backspace
            // is excluded so that deleting back to 8 characters does not jump forward.
            if ((ban1Box.TextLength == 8) && (e.KeyCode != Keys.Back))
                ban2Box.Focus();
        }

        private void ban2Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                ibanBox.Focus();

            // KeyDown fires before the Backspace deletes anything, so an already empty second
            // segment hands focus back to the first one.
            if ((ban2Box.TextLength == 0) && (e.KeyCode == Keys.Back))
                ban1Box.Focus();
        }

        private void ban2Box_KeyUp(object sender, KeyEventArgs e)
        {
            // Same 8-character auto-advance as the first segment, from the second segment to the
            // third.
            if ((ban2Box.TextLength == 8) && (e.KeyCode != Keys.Back))
                ban3Box.Focus();
        }

        private void ban3Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                ibanBox.Focus();

            // Backspace in an empty third segment steps back to the second, matching the second
            // segment's handler.
            if ((ban3Box.TextLength == 0) && (e.KeyCode == Keys.Back))
                ban2Box.Focus();
        }

        private void ibanBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                taxnumBox.Focus();
        }

        private void taxnumBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                gtaxnumBox.Focus();
        }

        private void gtaxnumBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                eutaxnumBox.Focus();
        }

        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        /// <summary>
        /// Area, swift, account segments, IBAN and tax numbers rerun validatePartner on every
        /// change. Name, city, address, bank and EU tax number only mark the form dirty.
        /// </summary>
        private void areaBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void cityBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        private void addressBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        private void bankBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        private void swiftBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void ban1Box_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void ban2Box_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void ban3Box_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void ibanBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void taxnumBox_TextChanged(object sender, EventArgs e)
        {
            // Assigning Text raises TextChanged again. The nested call sees at most 20 characters
            // and does not truncate, so setDirty and validatePartner run once in the nested call
            // and once here.
            if (taxnumBox.Text.Length > 20)
                taxnumBox.Text = taxnumBox.Text.Substring(0, 20);

            setDirty();
            validatePartner();
        }

        private void gtaxnumBox_TextChanged(object sender, EventArgs e)
        {
            if (gtaxnumBox.Text.Length > 20)
                gtaxnumBox.Text = gtaxnumBox.Text.Substring(0, 20);

            setDirty();
            validatePartner();
        }

        private void eutaxnumBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        private void countryBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Hungary gets the fixed mask: eight digits, one digit, two digits. Other countries
            // get an empty mask, which allows free-form input up to the 20-character cap in the
            // TextChanged handlers.
            taxnumBox.Mask = countryBox.SelectedItem.ToString() == "Magyarország" ? "00000000-0-00" : "";
            gtaxnumBox.Mask = countryBox.SelectedItem.ToString() == "Magyarország" ? "00000000-0-00" : "";

            setDirty();
            validatePartner();
        }

        private void selectPartnerBtn_Click(object sender, EventArgs e)
        {
            // The dialog is created once and reused, so its state carries over between openings.
            if (partnerForm == null)
            {
                partnerForm = new selectPartnerForm();
            }
            if (partnerForm.ShowDialog(this) == DialogResult.OK)
            {
                loadPartner(partnerForm.SelectedPartner);
            }
        }

        private void savePartnerBtn_Click(object sender, EventArgs e)
        {
            // A non-empty code means the partner already exists in the database. Only partners
            // typed in by hand and not yet saved can be stored from here.
            if (codeBox.TextLength > 0)
            {
                MessageBox.Show("Csak újonnan megadott, vevőkóddal nem rendelkező partner adatait lehet elmenteni. Meglévő partner adatai a Partnerek törzsben frissíthetőek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!validatePartner())
            {
                return;
            }

            // Name, city and address are required. If any is missing, the method returns without a
            // message.
            if (nameBox.Text.Length == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0)
            {
                return;
            }

            // The remaining address fields are stored as empty strings because this form has no
            // input for them, and the discount is stored as zero.
            var DB = Szamlazo.DB.Interface;

            Partner partner = new Partner();

            partner.code = "";
            partner.name = nameBox.Text;
            partner.area = areaBox.Text;
            partner.city = cityBox.Text;
            partner.address = addressBox.Text;
            partner.district = "";
            partner.location = "";
            partner.locationType = "";
            partner.lot = "";
            partner.building = "";
            partner.stairway = "";
            partner.level = "";
            partner.door = "";
            partner.country = countryBox.Text;
            partner.bank = bankBox.Text;
            partner.swift = swiftBox.Text;

            if (ban1Box.TextLength > 0)
            {
                // The three segments are joined with hyphens, and a missing third segment is
                // padded. Example: "11111111", "22222222" and an empty third box give
                // "11111111-22222222-00000000".
                partner.ban = ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text : "00000000");
            }
            else
            {
                partner.ban = "";
            }
            partner.iban = ibanBox.Text;
            // Trim only removes spaces and hyphens at the ends, so the inner hyphens of a masked
            // Hungarian tax number stay.
            partner.taxnum = taxnumBox.Text.Trim(" -".ToCharArray());
            partner.eutaxnum = eutaxnumBox.Text;
            partner.discount = 0;
            

            // An ID below 1 means the save produced no partner. In that case the code box stays
            // empty and the partner counts as unsaved.
            int partnerID = (int)DB.savePartner(partner);
            if (partnerID < 1)
                return;

            // The new ID is shown padded to five digits, for example 42 becomes "00042". The code
            // box is now non-empty, so a second click stops at the first check.
            codeBox.Text = partnerID.ToString().PadLeft(5, '0');
        }
        private void clearPartnerBtn_Click(object sender, EventArgs e)
        {
            codeBox.Text = "";
            nameBox.Text = "";
            areaBox.Text = "";
            cityBox.Text = "";
            addressBox.Text = "";
            bankBox.Text = "";
            swiftBox.Text = "";
            ban1Box.Text = "";
            ban2Box.Text = "";
            ban3Box.Text = "";
            ibanBox.Text = "";
            // The masks are reset to the Hungarian format because the country is reset to
            // Magyarország below. Setting the mask before clearing the text keeps the boxes
            // consistent.
            taxnumBox.Mask = "00000000-0-00";
            taxnumBox.Text = "";
            gtaxnumBox.Mask = "00000000-0-00";
            gtaxnumBox.Text = "";
            eutaxnumBox.Text = "";
            countryBox.Text = "Magyarország";
            // Products added after this point start with no discount, because addSelectedProduct
            // copies partnerDiscount onto each product.
            partnerDiscount = 0;
        }
        /// <summary>
        /// Setting countryBox.Text in code does not raise SelectionChangeCommitted, so the
        /// tax-number masks are set here directly. The mask is set before the text so the stored
        /// number is fitted to the right format.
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
            taxnumBox.Mask = partner.country == "Magyarország" ? "00000000-0-00" : "";
            taxnumBox.Text = partner.taxnum;
            gtaxnumBox.Mask = partner.country == "Magyarország" ? "00000000-0-00" : "";
            gtaxnumBox.Text = "";
            // The stored account number is used only when it splits into exactly three parts. For
            // example, an empty string gives one part, so all three segment boxes are cleared.
            string[] banParts = partner.ban.Split(new char[] { '-' });
            if (banParts.Length == 3)
            {
                ban1Box.Text = banParts[0];
                ban2Box.Text = banParts[1];
                ban3Box.Text = banParts[2];
            }
            else
            {
                ban1Box.Text = "";
                ban2Box.Text = "";
                ban3Box.Text = "";
            }
            ibanBox.Text = partner.iban;
            swiftBox.Text = partner.swift;
            eutaxnumBox.Text = partner.eutaxnum;
            partnerDiscount = partner.discount;

            // The payment method is stored 1-based and the combo index is 0-based, so 2 selects
            // index 1. Zero means the partner has no default.
            if (partner.paymethod > 0)
            {
                // With no method chosen yet, the partner's default is applied silently. If a
                // different method is already chosen, the user is asked before it is replaced.
                if (payMethodBox.SelectedIndex == -1)
                {
                    payMethodBox.SelectedIndex = partner.paymethod - 1;
                }
                else if (payMethodBox.SelectedIndex != (partner.paymethod - 1) &&
                    MessageBox.Show(
                        "A kiválasztott ügyfél alapértelmezett fizetési módja: " +
                        Constants.paymethodTypes[partner.paymethod - 1] + "\n" +
                        "Legyen ez a számla fizetési módja?",
                        "Fizetési mód", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                {
                    payMethodBox.SelectedIndex = partner.paymethod - 1;
                }
            }
        }
        /// <summary>
        /// Builds the grid row for an item DataRow that is already in itemsDataSet. The row must
        /// already be in the table because calculatePricesInDataSet writes the derived price
        /// columns back into it.
        /// </summary>
        private DataGridViewRow addNewItem(DataRow productRow)
        {
            DataGridViewRow newItemRow = itemsView.Rows[itemsView.Rows.Add()];
            newItemRow.Cells["pid"].Value = productRow["productid"];
            newItemRow.Cells["entryid"].Value = productRow["entryid"];
            newItemRow.Cells["code"].Value = productRow["productcode"];
            newItemRow.Cells["name"].Value = productRow["productname"];
            newItemRow.Cells["engname"].Value = productRow["productengname"];
            newItemRow.Cells["group"].Value = productRow["productgroup"];
            newItemRow.Cells["quantity"].Value = Convert.ToDouble(productRow["productquantity"]);
            newItemRow.Cells["discount"].Value = Convert.ToDouble(productRow["productdiscount"]);

            ((DataGridViewCheckBoxCell)newItemRow.Cells["product_eloleg_tipus"]).Value = Convert.ToInt32(productRow["product_eloleg_tipus"]);
            ((DataGridViewCheckBoxCell)newItemRow.Cells["product_kozv_szolg"]).Value = Convert.ToInt32(productRow["product_kozv_szolg"]);

            // Each row gets its own unit list from the units table. The product's own unit is
            // added if the table lacks it, because a combo cell's value has to appear among its
            // items.
            foreach (DataRow item in unitDataSet.Tables["units"].Rows)
            {
                ((DataGridViewComboBoxCell)newItemRow.Cells["unit"]).Items.Add(item["abbrev"].ToString());
            }
            if (!((DataGridViewComboBoxCell)newItemRow.Cells["unit"]).Items.Contains(productRow["productunit"]))
                ((DataGridViewComboBoxCell)newItemRow.Cells["unit"]).Items.Add(productRow["productunit"]);

            ((DataGridViewComboBoxCell)newItemRow.Cells["unit"]).Value = productRow["productunit"];
            // The tax cell has three modes. Foreign invoices get only the export-exempt entry.
            // Locked invoices get only the stored tax name. Otherwise the cell gets the full taxes
            // list.
            if (isForeign)
            {
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).DataSource = null;
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).Items.Add("Áfamentes export");
                newItemRow.Cells["taxpercentage"].Value = "Áfamentes export";
            }
            else if (locked)
            {
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).DataSource = null;
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).Items.Add(productRow["producttaxname"]);
                newItemRow.Cells["taxpercentage"].Value = productRow["producttaxname"];
            }
            else
            {
                // Checks whether the product's tax name is still among the current taxes. If it is
                // not, the row's tax name is replaced by a placeholder so the user has to pick a
                // new rate.
                bool taxExists = false;
                foreach (Tax tax in taxes)
                {
                    if (tax.Name == productRow["producttaxname"].ToString())
                    {
                        taxExists = true;
                        break;
                    }
                }
                if (!taxExists)
                {
                    MessageBox.Show(
                        "A \"" + productRow["productname"] + "\" tétel ÁFA kulcsa megszűnt, vagy hiányzik a törzsből. Kérjük, adjon meg új adószámot a tételhez.",
                        "Hiányzó ÁFA kulcs", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    productRow["producttaxname"] = "HIÁNYZÓ ÁFA KULCS!";
                    newItemRow.Cells["taxpercentage"].Value = productRow["producttaxname"];
                }
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).DataSource = taxes;
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).DisplayMember = "Name";
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).ValueMember = "Name";
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).Value = productRow["producttaxname"].ToString();
            }

            newItemRow.Cells["price"].Value = Convert.ToDouble(productRow["productprice"]);
            newItemRow.Cells["importnum"].Value = productRow["productimportnum"];

            // Products without factory numbers show "-" and keep quantity editable, except for
            // unit "-". Products with factory numbers list them comma-joined from the JSON array
            // and lock the quantity, because it equals the number of factory numbers.
            if (Convert.ToInt32(productRow["productfactorynums"]) == 0)
            {
                newItemRow.Cells["factorynum"].Value = "-";
                newItemRow.Cells["quantity"].ReadOnly = productRow["productunit"].ToString() == "-";
            }
            else
            {
                newItemRow.Cells["factorynum"].Value = String.Join(", ", Newtonsoft.Json.JsonConvert.DeserializeObject<String[]>(productRow["productfactorynum"].ToString()));
                newItemRow.Cells["quantity"].ReadOnly = true;
            }

            // This call has to come before the four reads below, because it fills producttaxprice,
            // productvalue, producttaxvalue and productsubtotal in the DataRow.
            calculatePricesInDataSet(productRow, false);

            // The quantity limit keeps quantity times the per-unit subtotal under about 1e12.
            // Example: subtotal 1270 for quantity 2 gives 635 per unit and a maximum of
            // 1574803149. The gross unit price limit scales 999999999 by the tax rate, so 27%
            // gives about 1269999998.73. Both limits are mirrored as negative minimums.
            newItemRow.Cells["taxprice"].Value = Convert.ToDouble(productRow["producttaxprice"]);
            newItemRow.Cells["value"].Value = Convert.ToDouble(productRow["productvalue"]);
            newItemRow.Cells["taxvalue"].Value = Convert.ToDouble(productRow["producttaxvalue"]);
            newItemRow.Cells["subtotal"].Value = Convert.ToDouble(productRow["productsubtotal"]);

            ((NumericCell)newItemRow.Cells["quantity"]).Maximum = Math.Abs(Math.Floor(9.99999999999E+11 / (Convert.ToDouble(productRow["productsubtotal"]) / Convert.ToDouble(productRow["productquantity"]))));
            ((NumericCell)newItemRow.Cells["quantity"]).Minimum = -1.0 * ((NumericCell)newItemRow.Cells["quantity"]).Maximum;
            ((NumericCell)newItemRow.Cells["taxprice"]).Maximum = Math.Abs(9.99999999E+8 * (1 + Convert.ToDouble(productRow["producttax"]) / 100.0));
            ((NumericCell)newItemRow.Cells["taxprice"]).Minimum = -1.0 * ((NumericCell)newItemRow.Cells["taxprice"]).Maximum;

            ((NumericCell)newItemRow.Cells["quantity"]).Formatter = UnitFormatters.Get(productRow["productunit"].ToString());

            // Sorting may move the new row to another position. The returned reference still
            // points to it.
            this.itemsView.Sort(new itemsRowComparer(System.Windows.Forms.SortOrder.Ascending));
            return newItemRow;
        }
        /// <summary>
        /// Reuses one product dialog. Each selected product gets the partner's discount, and its
        /// price is divided by the invoice currency's rate from the currencies table. Example:
        /// price 40000 at rate 400 becomes 100.
        /// </summary>
        private void addSelectedProduct()
        {
            if (productForm == null)
            {
                productForm = new selectProductForm(DocumentTransactionType.Outgoing, true);
            }
            if (productForm.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var selProduct in productForm.SelectedProducts)
                {
                    Product product = selProduct;
                    product.discount = partnerDiscount;
                    double value = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);

                    try
                    {
                        double newPrice = product.price / value;
                        // A converted price outside ±999999999 stops the whole loop. Products
                        // added before this one stay, and the rest of the selection is dropped.
                        if (newPrice > 999999999.0 || newPrice < -999999999.0)
                        {
                            MessageBox.Show(
                                "A kiválasztott termék ára a számla pénznemére átváltva túl magas, ezért nem adható hozzá.",
                                "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return;
                        }

                        product.price = newPrice;
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show(
                            "A kiválasztott termék ára a számla pénznemére átváltva túl magas, ezért nem adható hozzá.",
                            "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    addItem(product);
                }
            }
        }
        /// <summary>
        /// For serial-tracked products the quantity is the number of factory numbers. A tracked
        /// product with none is not added at all.
        /// </summary>
        private void addItem(Product product)
        {
            int quantity = product.factorynumArray.Length;

            if (product.factorynums == 1 && quantity < 1)
            {
                return;
            }

            // The DataRow is filled and added to the table first. addNewItem then builds its grid
            // row from that DataRow.
            DataRow newRow = itemsDataSet.Tables["items"].NewRow();
            newRow["productid"] = product.id;
            newRow["productcode"] = product.code;
            newRow["producttype"] = product.type;
            newRow["productsubtype"] = product.subtype;
            newRow["productname"] = product.name;
            newRow["productengname"] = product.engname;
            newRow["productunit"] = product.unit;
            newRow["productprice"] = product.price;
            newRow["producttax"] = product.tax;
            newRow["producttaxname"] = product.taxname;
            // Tax is a struct: with no tax of this name, Find returns an empty one, whose null Type
            // is stored as DBNull.
            Tax itemTax = taxes.Find(delegate(Tax x)
            {
                return x.Name == product.taxname;
            });
            newRow["producttaxvatratetype"] = itemTax.Type;
            newRow["productquantity"] = (product.factorynums == 0 ? product.quantity : quantity);
            newRow["productdiscount"] = product.discount;
            newRow["productimportnum"] = product.importnum;
            newRow["productcodes_json"] = product.productcodes_json;

            // Stock data is kept only when the stock-control module is on. Otherwise the row is
            // stored as untracked with an empty JSON array, so addNewItem shows "-" and leaves
            // quantity editable.
            if (Settings.Module.StockControl)
            {
                newRow["productstocktype"] = product.stockType;
                newRow["productfactorynums"] = product.factorynums;
                newRow["productfactorynum"] = JsonConvert.SerializeObject((product.factorynumArray ?? null));
            }
            else
            {
                newRow["productstocktype"] = 0;
                newRow["productfactorynums"] = 0;
                newRow["productfactorynum"] = "[]";
            }

            // An empty comment is stored as DBNull rather than an empty string.
            if (product.comment.Length > 0)
            {
                newRow["productcomment"] = product.comment;
            }
            else
            {
                newRow["productcomment"] = DBNull.Value;
            }

            newRow["productgroup"] = product.group;
            newRow["product_kozv_szolg"] = product.kozv_szolg;
            newRow["product_eloleg_tipus"] = product.eloleg;
            newRow["product_nav_json"] = product.nav_json;
            newRow["nav_print"] = NavPrintFormater.Process(product.nav_json);
            newRow["linenumber"] = 0;
            itemsDataSet.Tables["items"].Rows.Add(newRow);
            
            DataGridViewRow newItemRow = this.addNewItem(newRow);

            // The whole table is retotalled and the price, tax and total boxes are updated through
            // the ref arguments. If the new total exceeds the allowed maximum, both the DataRow
            // and its grid row are removed, so the table and the grid stay in step.
            if (!Document.calculatePrices(itemsDataSet.Tables["items"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox))
            {
                MessageBox.Show("A legutóbb hozzáadott termékkel a számla végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                itemsDataSet.Tables["items"].Rows.Remove(newRow);
                itemsView.Rows.Remove(newItemRow);
            }
            else
            {
                // On success, the quantity cell of the new row opens for editing.
                setDirty();
                itemsView.Focus();
                itemsView.CurrentCell = (DataGridViewCell)newItemRow.Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }
        /// <summary>
        /// Rebuilds a Product from an items DataRow, reversing the column mapping in addItem. It is
        /// static and reads no form state. A DBNull comment turns into an empty string through
        /// ToString.
        /// </summary>
        public static Product ProductFromDataRow(DataRow itemRow)
        {
            Product product = new Product();

            product.id = Convert.ToInt32(itemRow["productid"]);
            product.name = itemRow["productname"].ToString();
            product.engname = itemRow["productengname"].ToString();
            product.code = itemRow["productcode"].ToString();
            product.type = Convert.ToInt32(itemRow["producttype"]);
            product.subtype = Convert.ToInt32(itemRow["productsubtype"]);
            product.importnum = itemRow["productimportnum"].ToString();
            product.productcodes_json = itemRow["productcodes_json"].ToString();
            product.unit = itemRow["productunit"].ToString();
            product.price = Convert.ToDouble(itemRow["productprice"]);
            product.tax = Convert.ToDouble(itemRow["producttax"]);
            product.taxname = itemRow["producttaxname"].ToString();
            product.discount = Convert.ToDouble(itemRow["productdiscount"]);
            product.stockType = Convert.ToInt32(itemRow["productstocktype"]);
            product.factorynums = Convert.ToInt32(itemRow["productfactorynums"]);
            product.factorynumArray = Newtonsoft.Json.JsonConvert.DeserializeObject<String[]>(itemRow["productfactorynum"].ToString());
            // For serial-tracked rows the quantity comes from the factory-number array length, not
            // from the stored quantity column, the same rule addItem applies.
            product.quantity = product.factorynums == 0 ? Convert.ToDouble(itemRow["productquantity"]) : product.factorynumArray.Length;
            product.comment = itemRow["productcomment"].ToString();
            product.group = itemRow["productgroup"].ToString();
            product.kozv_szolg = Convert.ToInt32(itemRow["product_kozv_szolg"]);
            product.eloleg = Convert.ToInt32(itemRow["product_eloleg_tipus"]);
            product.nav_json = itemRow["product_nav_json"].ToString();

            return product;
        }
    }
}
