/*
 * Partner and item editing for the price offer form. The partner boxes are filled from a chosen
 * partner or typed by hand, and a hand-typed partner can be saved as a new partner record. Each
 * offer line lives twice: once as a DataRow in the "offeritems" table of itemsDataSet, and once as
 * a row of itemsView. Add, copy and modify write the DataRow first, build or refresh the grid row
 * from it, then call Document.calculatePrices to recompute the totals; when that returns false,
 * the change is removed or restored. partnerDiscount, the shared taxes list and the lazily created
 * dialogs are state shared across these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Szamlazo.InvoiceControls;
using Szamlazo.SharedControls;
using static Szamlazo.DB;

namespace Szamlazo.PriceOfferControls
{
    public partial class PriceOfferForm : ExtendedForm
    {
        #region Event Handlers

        /// <summary>
        /// Opens the partner picker and loads the chosen partner only when the dialog returns OK;
        /// cancelling leaves the boxes untouched.
        /// </summary>
        private void selectPartnerBtn_Click(object sender, EventArgs e)
        {
            // The dialog is created on first use and the same instance is shown on every later
            // click.
            if (partnerForm == null)
                partnerForm = new selectPartnerForm();
            if (partnerForm.ShowDialog(this) == DialogResult.OK)
            {
                loadPartner(partnerForm.SelectedPartner);
            }
        }

        /// <summary>
        /// Saves a hand-typed partner as a new record. A non-empty code box means the partner
        /// already has a code, so it is refused with an error.
        /// </summary>
        private void savePartnerBtn_Click(object sender, EventArgs e)
        {
            if (codeBox.TextLength > 0)
            {
                MessageBox.Show("Csak újonnan megadott, vevőkóddal nem rendelkező partner adatait lehet elmenteni. Meglévő partner adatai a Partnerek törzsben frissíthetőek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Stops silently when validatePartner returns false.
            if (!validatePartner())
                return;
            // Name, city and address are required; if any is empty the method returns without a
            // message.
            if (nameBox.TextLength == 0 ||
                cityBox.TextLength == 0 ||
                addressBox.TextLength == 0)
                return;
            Partner partner = new Partner();
            partner.code = "";
            partner.name = nameBox.Text;
            partner.area = areaBox.Text;
            partner.city = cityBox.Text;
            partner.address = addressBox.Text;
            // Address detail fields that this form has no boxes for are stored as empty strings.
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
            // The bank account number is joined from three boxes with hyphens, but only when the
            // first box has text. An empty third part becomes eight zeros: "11111111", "22222222"
            // and "" give "11111111-22222222-00000000". loadPartner splits this format back apart.
            if (ban1Box.TextLength > 0)
            {
                partner.ban = ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text : "00000000");
            }
            else
            {
                partner.ban = "";
            }
            partner.iban = ibanBox.Text;
            // Spaces and hyphens are trimmed from both ends of the tax number only, so separators
            // inside it remain.
            partner.taxnum = taxnumBox.Text.Trim(" -".ToCharArray());
            partner.eutaxnum = eutaxnumBox.Text;
            // A partner saved from here starts with zero discount.
            partner.discount = 0;
            // A returned code below 1 is treated as a failed save, and the code box stays empty.
            int code = Interface.savePartner(partner);
            if (code < 1)
                return;
            // The code is shown zero-padded to five digits (42 becomes "00042"). Because the code
            // box is now filled, a second click is refused by the first check.
            codeBox.Text = code.ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// Empties the partner boxes and resets the country to "Magyarország". Setting
        /// partnerDiscount to 0 means items added afterwards get no partner discount; lines already
        /// on the offer keep theirs.
        /// </summary>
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
            // The Hungarian mask is restored before the text is cleared, because loadPartner
            // removes it for foreign partners.
            taxnumBox.Mask = "00000000-0-00";
            taxnumBox.Text = "";
            eutaxnumBox.Text = "";
            countryBox.Text = "Magyarország";
            partnerDiscount = 0;
        }

        /// <summary>
        /// Copies a partner into the boxes and stores its discount for later items. It may also
        /// offer to switch the payment method.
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
            // Only the exact country "Magyarország" gets the fixed tax-number mask; any other
            // country gets free-form input. The mask is set before the text so the text is applied
            // under the right mask.
            taxnumBox.Mask = partner.country == "Magyarország" ? "00000000-0-00" : "";
            taxnumBox.Text = partner.taxnum;
            // The account number is used only if it splits into exactly three hyphen-separated
            // parts. "111-222-333" fills the three boxes, while an empty string or any other shape
            // clears all three.
            string[] splitBan = partner.ban.Split(new[] { '-' });
            if (splitBan.Length == 3)
            {
                ban1Box.Text = splitBan[0];
                ban2Box.Text = splitBan[1];
                ban3Box.Text = splitBan[2];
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
            // The stored discount is applied to products added later; existing lines are not
            // changed here.
            partnerDiscount = partner.discount;
            // The partner's payment method is 1-based with 0 meaning none, while the combo index
            // is 0-based. Paymethod 2 maps to index 1 and to Constants.paymethodTypes[1]. The user
            // is asked only when the partner has a method and it differs from the current
            // selection.
            if (partner.paymethod>0 && payMethodBox.SelectedIndex != partner.paymethod - 1 &&
                MessageBox.Show("A kiválasztott ügyfél alapértelmezett fizetési módja: " + Constants.paymethodTypes[partner.paymethod - 1] +
                    "\nLegyen ez az árajánlat fizetési módja?", "Fizetési mód", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                payMethodBox.SelectedIndex = partner.paymethod - 1;
        }

        /// <summary>
        /// Builds a grid row from an offeritems DataRow and returns it. Along the way it fills the
        /// row's computed price columns through calculatePricesInDataSet. The returned row object
        /// stays valid after the sort at the end, even though its index may change.
        /// </summary>
        private DataGridViewRow addNewItem(System.Data.DataRow productRow)
        {
            int rowIndex = itemsView.Rows.Add();
            DataGridViewRow itemRow = itemsView.Rows[rowIndex];
            itemRow.Cells["pid"].Value = productRow["productid"];
            itemRow.Cells["entryid"].Value = productRow["entryid"];
            itemRow.Cells["code"].Value = productRow["productcode"];
            itemRow.Cells["name"].Value = productRow["productname"];
            itemRow.Cells["engname"].Value = productRow["productengname"];
            itemRow.Cells["group"].Value = productRow["productgroup"];
            itemRow.Cells["quantity"].Value = Convert.ToDouble(productRow["productquantity"]);
            itemRow.Cells["discount"].Value = Convert.ToDouble(productRow["productdiscount"]);

            // Each unit cell gets its own item list: every abbreviation from the units table, plus
            // the product's unit if that is missing. The extra entry ensures the cell's value is
            // always one of its items.
            foreach (System.Data.DataRow unitRow in unitDataSet.Tables["units"].Rows)
                ((DataGridViewComboBoxCell)itemRow.Cells["unit"]).Items.Add(unitRow["abbrev"].ToString());
            if (!((DataGridViewComboBoxCell)itemRow.Cells["unit"]).Items.Contains(productRow["productunit"]))
                ((DataGridViewComboBoxCell)itemRow.Cells["unit"]).Items.Add(productRow["productunit"]);
            ((DataGridViewComboBoxCell)itemRow.Cells["unit"]).Value = productRow["productunit"];

            // For a foreign offer the tax cell holds a single export entry, whatever the product's
            // tax. The DataSource is cleared first because a combo cell's Items cannot be changed
            // while it is data-bound.
            if (isForeign)
            {
                ((DataGridViewComboBoxCell)itemRow.Cells["taxpercentage"]).DataSource = null;
                ((DataGridViewComboBoxCell)itemRow.Cells["taxpercentage"]).Items.Add("Áfamentes export");
                itemRow.Cells["taxpercentage"].Value = "Áfamentes export";
            }
            else
            {
                // A locked offer offers only the product's own tax name, so the tax cannot be
                // switched to another rate.
                if (locked)
                {
                    ((DataGridViewComboBoxCell)itemRow.Cells["taxpercentage"]).DataSource = null;
                    ((DataGridViewComboBoxCell)itemRow.Cells["taxpercentage"]).Items.Add(productRow["producttaxname"]);
                    itemRow.Cells["taxpercentage"].Value = productRow["producttaxname"];
                }
                else
                {
                    // Otherwise the cell is bound to the shared taxes list. A product tax name not
                    // yet in the list is added with the product's rate, so the cell value always
                    // exists in its source. The added entry then appears for every row bound to
                    // the list.
                    bool contains = false;
                    foreach (Tax tax in taxes)
                    {
                        if (tax.Name == productRow["producttaxname"].ToString())
                        {
                            contains = true;
                            break;
                        }
                    }
                    if (!contains)
                        taxes.Add(new Tax(productRow["producttaxname"].ToString(), Convert.ToDouble(productRow["producttax"]), ""));
                    ((DataGridViewComboBoxCell)itemRow.Cells["taxpercentage"]).DataSource = taxes;
                    ((DataGridViewComboBoxCell)itemRow.Cells["taxpercentage"]).DisplayMember = "Name";
                    ((DataGridViewComboBoxCell)itemRow.Cells["taxpercentage"]).ValueMember = "Name";
                    ((DataGridViewComboBoxCell)itemRow.Cells["taxpercentage"]).Value = productRow["producttaxname"].ToString();
                }
            }
            itemRow.Cells["price"].Value = Convert.ToDouble(productRow["productprice"]);
            itemRow.Cells["importnum"].Value = productRow["productimportnum"];
            // Unit "-" makes the quantity cell read-only.
            itemRow.Cells["quantity"].ReadOnly = productRow["productunit"].ToString() == "-";

            // The computed columns read on the next lines are taken from the DataRow after this
            // call, so it must run before them.
            calculatePricesInDataSet(productRow, false);

            itemRow.Cells["taxprice"].Value = Convert.ToDouble(productRow["producttaxprice"]);
            itemRow.Cells["value"].Value = Convert.ToDouble(productRow["productvalue"]);
            itemRow.Cells["taxvalue"].Value = Convert.ToDouble(productRow["producttaxvalue"]);
            // The subtotal per unit of quantity bounds the quantity: subtotal 2500 for quantity 2
            // gives 1250 per unit, so the maximum is floor(999999999999/1250) = 799999999. The
            // tax-inclusive price limit is (10^9-1)×(1+tax/100); at 27 % that is 1269999998.73.
            // Each minimum mirrors its maximum.
            itemRow.Cells["subtotal"].Value = Convert.ToDouble(productRow["productsubtotal"]);
            ((NumericCell)itemRow.Cells["quantity"]).Maximum = Math.Abs(Math.Floor((Math.Pow(10, 12) - 1) /
                (Convert.ToDouble(productRow["productsubtotal"]) / Convert.ToDouble(productRow["productquantity"]))));
            ((NumericCell)itemRow.Cells["quantity"]).Minimum = -1 * ((NumericCell)itemRow.Cells["quantity"]).Maximum;
            ((NumericCell)itemRow.Cells["taxprice"]).Maximum = Math.Abs((Math.Pow(10, 9) - 1) * (1 + Convert.ToDouble(productRow["producttax"]) / 100));
            ((NumericCell)itemRow.Cells["taxprice"]).Minimum = -1 * ((NumericCell)itemRow.Cells["taxprice"]).Maximum;
            ((NumericCell)itemRow.Cells["quantity"]).Formatter = UnitFormatters.Get(productRow["productunit"].ToString());

            // Rows are re-sorted after every addition, which is why callers keep the returned row
            // rather than an index.
            itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));

            return itemRow;
        }

        /// <summary>
        /// Lets the user pick products from the catalogue, converts each price into the offer's
        /// currency, and adds them one by one with the current partner discount.
        /// </summary>
        private void addSelectedProduct()
        {
            // The picker is created once and reused for later picks.
            if (productForm == null)
                productForm = new selectProductForm(DocumentTransactionType.Static, true);
            if (productForm.ShowDialog(this) == DialogResult.OK)
            {
                foreach (Product selectedProduct in productForm.SelectedProducts)
                {
                    // The selected product is modified in place (discount and price) before being
                    // added.
                    Product product = selectedProduct;
                    product.discount = partnerDiscount;
                    // The rate comes from the currencies row whose iso matches the selected
                    // currency; the [0] index requires such a row to exist.
                    double currencyValue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
                    try
                    {
                        // The price is divided by the currency value: 4000 at a value of 400
                        // becomes 10.
                        double newPrice = product.price / currencyValue;
                        // A converted price outside ±(10^9-1) stops the whole loop. Products
                        // already added earlier in the same selection stay on the offer; the rest
                        // are skipped.
                        if (newPrice > Math.Pow(10, 9) - 1 || newPrice < -(Math.Pow(10, 9) - 1))
                        {
                            MessageBox.Show("A kiválasztott termék ára az árajánlat pénznemére átváltva túl magas, ezért nem adható hozzá.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else product.price = newPrice;
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show("A kiválasztott termék ára az árajánlat pénznemére átváltva túl magas, ezért nem adható hozzá.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Each product goes through addItem, which can still reject it if the grand
                    // total gets too large.
                    addItem(product);
                }
            }
        }

        /// <summary>
        /// Appends a product to the offer: fills a new offeritems row, adds it to the table and the
        /// grid, and recomputes totals. If the new total is too large, both rows are removed again.
        /// </summary>
        private void addItem(Product product)
        {
            System.Data.DataRow itemRow = itemsDataSet.Tables["offeritems"].NewRow();
            itemRow["productid"] = product.id;
            itemRow["productcode"] = product.code;
            itemRow["producttype"] = product.type;
            itemRow["productsubtype"] = product.subtype;
            itemRow["productname"] = product.name;
            itemRow["productengname"] = product.engname;
            itemRow["productunit"] = product.unit;
            itemRow["productprice"] = product.price;
            itemRow["producttax"] = product.tax;
            itemRow["producttaxname"] = product.taxname;
            itemRow["productquantity"] = product.quantity;
            itemRow["productdiscount"] = product.discount;
            itemRow["productimportnum"] = product.importnum;
            itemRow["productcodes_json"] = product.productcodes_json;
            // Without the stock control module, stock type and serial count are stored as 0. A new
            // line starts with an empty serial list "[]" in either case.
            if (Settings.Module.StockControl)
            {
                itemRow["productstocktype"] = product.stockType;
                itemRow["productfactorynums"] = product.factorynums;
                itemRow["productfactorynum"] = "[]";
            }
            else
            {
                itemRow["productstocktype"] = 0;
                itemRow["productfactorynums"] = 0;
                itemRow["productfactorynum"] = "[]";
            }
            // An empty comment is stored as DBNull rather than an empty string.
            if (product.comment.Length > 0)
                itemRow["productcomment"] = product.comment;
            else itemRow["productcomment"] = DBNull.Value;
            itemRow["productgroup"] = product.group;
            itemRow["product_kozv_szolg"] = product.kozv_szolg;
            itemRow["product_eloleg_tipus"] = product.eloleg;
            itemRow["product_nav_json"] = product.nav_json;
            // The row is added to the table before the totals are computed, so calculatePrices
            // includes it.
            itemsDataSet.Tables["offeritems"].Rows.Add(itemRow);
            DataGridViewRow newRow = addNewItem(itemRow);
            // The second argument is true when the currency is HUF, and the third when the payment
            // method is not the first entry. The totals are written into the three boxes passed by
            // ref.
            if (!Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF",
                payMethodBox.SelectedIndex != 0,
                ref priceBox, ref taxBox, ref totalPriceBox))
            {
                MessageBox.Show("A legutóbb hozzáadott termékkel az árajánlat végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The rollback uses Rows.Remove, so the rejected line leaves no trace in the
                // table.
                itemsDataSet.Tables["offeritems"].Rows.Remove(itemRow);
                itemsView.Rows.Remove(newRow);
                return;
            }
            // On success, the new line's quantity cell is opened for editing.
            itemsView.Focus();
            itemsView.CurrentCell = newRow.Cells["quantity"];
            itemsView.BeginEdit(true);
        }

        /// <summary>
        /// Rebuilds a Product from an offeritems row, for the item dialog. A DBNull comment becomes
        /// "", since DBNull's ToString returns an empty string. The serial array always starts
        /// empty, whatever productfactorynum holds.
        /// </summary>
        public static Product ProductFromDataRow(System.Data.DataRow itemRow)
        {
            return new Product()
            {
                id = Convert.ToInt32(itemRow["productid"]),
                name = itemRow["productname"].ToString(),
                engname = itemRow["productengname"].ToString(),
                code = itemRow["productcode"].ToString(),
                type = Convert.ToInt32(itemRow["producttype"]),
                subtype = Convert.ToInt32(itemRow["productsubtype"]),
                importnum = itemRow["productimportnum"].ToString(),
                productcodes_json = itemRow["productcodes_json"].ToString(),
                unit = itemRow["productunit"].ToString(),
                price = Convert.ToDouble(itemRow["productprice"]),
                tax = Convert.ToDouble(itemRow["producttax"]),
                taxname = itemRow["producttaxname"].ToString(),
                discount = Convert.ToDouble(itemRow["productdiscount"]),
                stockType = Convert.ToInt32(itemRow["productstocktype"]),
                factorynums = Convert.ToInt32(itemRow["productfactorynums"]),
                factorynumArray = new string[0],
                quantity = Convert.ToDouble(itemRow["productquantity"]),
                comment = itemRow["productcomment"].ToString(),
                group = itemRow["productgroup"].ToString(),
                kozv_szolg = Convert.ToInt32(itemRow["product_kozv_szolg"]),
                eloleg = Convert.ToInt32(itemRow["product_eloleg_tipus"]),
                nav_json = itemRow["product_nav_json"].ToString()
            };
        }

        /// <summary>
        /// Edits the offer line whose entryid is given, via the item dialog. On OK the DataRow is
        /// overwritten, prices are recomputed, and the row is restored from a backup if the total
        /// becomes too large. Either way, the selected grid row is then refreshed from the DataRow.
        /// </summary>
        private void modifyItem(int pid, int entryid)
        {
            double currencyValue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            string query = string.Format("entryid = '{0}'", entryid.ToString());
            // The [0] index requires a line with this entryid to exist in the table.
            System.Data.DataRow oldItemRow = itemsDataSet.Tables["offeritems"].Select(query)[0];
            // The dialog is created once with the constructor arguments of that moment. setProduct
            // then supplies the current currency and the line's data each time.
            if (addForm == null)
                addForm = new AddItemForm(partnerDiscount, currencyBox.SelectedValue.ToString(), currencyValue, DocumentTransactionType.Static, false);
            addForm.setProduct(currencyBox.SelectedValue.ToString(), currencyValue, ProductFromDataRow(oldItemRow));
            DialogResult result;
            // If showing the dialog throws, the method returns and the line is left unchanged.
            try
            {
                result = addForm.ShowDialog(this);
            }
            catch (Exception)
            {
                return;
            }
            if (result == DialogResult.OK)
            {
                // The backup row comes from NewRow but is never added to the table; it only holds
                // a column-by-column copy of the old values.
                System.Data.DataRow backupRow = itemsDataSet.Tables["offeritems"].NewRow();
                for (int c = 0; c < backupRow.Table.Columns.Count; c++)
                    backupRow[c] = oldItemRow[c];
                oldItemRow["productid"] = addForm.SelectedProduct.id;
                oldItemRow["productcode"] = addForm.SelectedProduct.code;
                oldItemRow["producttype"] = addForm.SelectedProduct.type;
                oldItemRow["productsubtype"] = addForm.SelectedProduct.subtype;
                oldItemRow["productname"] = addForm.SelectedProduct.name;
                oldItemRow["productengname"] = addForm.SelectedProduct.engname;
                oldItemRow["productunit"] = addForm.SelectedProduct.unit;
                oldItemRow["producttax"] = addForm.SelectedProduct.tax;
                oldItemRow["producttaxname"] = addForm.SelectedProduct.taxname;
                oldItemRow["productimportnum"] = addForm.SelectedProduct.importnum;
                oldItemRow["productcodes_json"] = addForm.SelectedProduct.productcodes_json;
                oldItemRow["productprice"] = addForm.SelectedProduct.price;
                oldItemRow["productquantity"] = addForm.SelectedProduct.quantity;
                oldItemRow["productdiscount"] = addForm.SelectedProduct.discount;
                if (Settings.Module.StockControl)
                {
                    oldItemRow["productstocktype"] = addForm.SelectedProduct.stockType;
                    oldItemRow["productfactorynums"] = addForm.SelectedProduct.factorynums;
                    // With stock control, zero serials store "[]"; otherwise the dialog's serial
                    // array is stored as JSON.
                    if (addForm.SelectedProduct.factorynums == 0)
                        oldItemRow["productfactorynum"] = "[]";
                    else oldItemRow["productfactorynum"] = Newtonsoft.Json.JsonConvert.SerializeObject(addForm.SelectedProduct.factorynumArray);
                }
                else
                {
                    oldItemRow["productstocktype"] = 0;
                    oldItemRow["productfactorynums"] = 0;
                    oldItemRow["productfactorynum"] = "[]";
                }
                if (addForm.SelectedProduct.comment.Length > 0)
                    oldItemRow["productcomment"] = addForm.SelectedProduct.comment;
                else oldItemRow["productcomment"] = DBNull.Value;
                oldItemRow["productgroup"] = addForm.SelectedProduct.group;
                oldItemRow["product_kozv_szolg"] = addForm.SelectedProduct.kozv_szolg;
                oldItemRow["product_eloleg_tipus"] = addForm.SelectedProduct.eloleg;
                oldItemRow["product_nav_json"] = addForm.SelectedProduct.nav_json;
                // Row-level prices are recomputed first, then the offer totals.
                calculatePricesInDataSet(oldItemRow, false);
                if (!Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF",
                    payMethodBox.SelectedIndex != 0,
                    ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    // The old values are copied back column by column, including the computed
                    // price columns.
                    for (int c = 0; c < backupRow.Table.Columns.Count; c++)
                        oldItemRow[c] = backupRow[c];
                    MessageBox.Show("Az árajánlat végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The grid is refreshed from the DataRow in both outcomes, so after a rollback it
                // shows the restored values. The selected row is assumed to be the edited one, as
                // modifyBtn_Click passes its ids.
                itemsView.SelectedRows[0].Cells["pid"].Value = oldItemRow["productid"];
                itemsView.SelectedRows[0].Cells["entryid"].Value = oldItemRow["entryid"];
                itemsView.SelectedRows[0].Cells["importnum"].Value = oldItemRow["productimportnum"];
                itemsView.SelectedRows[0].Cells["code"].Value = oldItemRow["productcode"];
                itemsView.SelectedRows[0].Cells["name"].Value = oldItemRow["productname"];
                itemsView.SelectedRows[0].Cells["engname"].Value = oldItemRow["productengname"];
                itemsView.SelectedRows[0].Cells["group"].Value = oldItemRow["productgroup"];
                itemsView.SelectedRows[0].Cells["quantity"].Value = Convert.ToDouble(oldItemRow["productquantity"]);
                if (!((DataGridViewComboBoxCell)itemsView.SelectedRows[0].Cells["unit"]).Items.Contains(oldItemRow["productunit"]))
                    ((DataGridViewComboBoxCell)itemsView.SelectedRows[0].Cells["unit"]).Items.Add(oldItemRow["productunit"]);
                ((DataGridViewComboBoxCell)itemsView.SelectedRows[0].Cells["unit"]).Value = oldItemRow["productunit"];
                itemsView.SelectedRows[0].Cells["price"].Value = Convert.ToDouble(oldItemRow["productprice"]);
                itemsView.SelectedRows[0].Cells["taxprice"].Value = oldItemRow["producttaxprice"];
                itemsView.SelectedRows[0].Cells["discount"].Value = Convert.ToDouble(oldItemRow["productdiscount"]);
                itemsView.SelectedRows[0].Cells["value"].Value = Convert.ToDouble(oldItemRow["productvalue"]);
                // The tax cell of a foreign offer keeps its single export entry, so it is not
                // refreshed.
                if (!isForeign)
                {
                    DataGridViewComboBoxCell taxCell = (DataGridViewComboBoxCell)itemsView.SelectedRows[0].Cells["taxpercentage"];
                    // A tax name missing from the shared list is added to it, as for a new line.
                    if (!taxes.Exists(x => x.Name == oldItemRow["producttaxname"].ToString()))
                    {
                        // After a new tax is added, the binding is cleared and set again so this
                        // cell's list includes it.
                        taxes.Add(new Tax(oldItemRow["producttaxname"].ToString(), Convert.ToDouble(oldItemRow["producttax"]), ""));
                        taxCell.DataSource = null;
                        taxCell.DataSource = taxes;
                        taxCell.DisplayMember = "Name";
                        taxCell.ValueMember = "Name";
                    }
                    taxCell.Value = oldItemRow["producttaxname"];
                }
                // The quantity and tax-price bounds below are derived the same way as in
                // addNewItem.
                itemsView.SelectedRows[0].Cells["taxvalue"].Value = Convert.ToDouble(oldItemRow["producttaxvalue"]);
                itemsView.SelectedRows[0].Cells["subtotal"].Value = Convert.ToDouble(oldItemRow["productsubtotal"]);
                itemsView.SelectedRows[0].Cells["quantity"].ReadOnly = oldItemRow["productunit"].ToString() == "-";
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum = Math.Abs(Math.Floor((Math.Pow(10, 12) - 1) /
                    (Convert.ToDouble(oldItemRow["productsubtotal"]) / Convert.ToDouble(oldItemRow["productquantity"]))));
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum;
                ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Maximum = Math.Abs((Math.Pow(10, 9) - 1) * (1 + Convert.ToDouble(oldItemRow["producttax"]) / 100));
                ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Minimum = -1 * ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Maximum;
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Formatter = UnitFormatters.Get(oldItemRow["productunit"].ToString());

                // The form is marked as changed whenever the dialog returned OK, even if the
                // change was rolled back.
                setDirty();
                // The row reference is taken before sorting, because sorting can move it; focus
                // then returns to its quantity cell.
                DataGridViewRow selectedRow = itemsView.SelectedRows[0];
                itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));
                itemsView.Focus();
                itemsView.CurrentCell = selectedRow.Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Removes the selected line from the table and the grid and recomputes totals. It does
        /// nothing while a cell is being edited or when no row is selected.
        /// </summary>
        private void deleteItem()
        {
            if (itemsView.IsCurrentCellInEditMode)
                return;
            if (itemsView.SelectedRows.Count > 0)
            {
                // DataRow.Delete removes a row added since the last AcceptChanges outright. It
                // only marks an already-accepted row as deleted, so a later save can still see it.
                // The filter requires a table row with the grid row's entryid.
                itemsDataSet.Tables["offeritems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value)[0].Delete();
                itemsView.Rows.Remove(itemsView.SelectedRows[0]);
                // The result is not checked here; the totals boxes are updated by the call itself.
                Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF",
                    payMethodBox.SelectedIndex != 0,
                    ref priceBox, ref taxBox, ref totalPriceBox);
            }
        }

        /// <summary>
        /// Duplicates the selected line as a new line. entryid and the computed price columns are
        /// not copied; addNewItem computes the prices for the copy. The serial list of the copy is
        /// reset to "[]".
        /// </summary>
        private void copyItem()
        {
            if (itemsView.SelectedRows.Count > 0)
            {
                System.Data.DataRow itemRow = itemsDataSet.Tables["offeritems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString())[0];
                System.Data.DataRow newItem = itemsDataSet.Tables["offeritems"].NewRow();
                newItem["productid"] = itemRow["productid"];
                newItem["productcode"] = itemRow["productcode"];
                newItem["producttype"] = itemRow["producttype"];
                newItem["productsubtype"] = itemRow["productsubtype"];
                newItem["productname"] = itemRow["productname"];
                newItem["productengname"] = itemRow["productengname"];
                newItem["productunit"] = itemRow["productunit"];
                newItem["productprice"] = itemRow["productprice"];
                newItem["producttax"] = itemRow["producttax"];
                newItem["producttaxname"] = itemRow["producttaxname"];
                newItem["productquantity"] = itemRow["productquantity"];
                newItem["productdiscount"] = itemRow["productdiscount"];
                newItem["productimportnum"] = itemRow["productimportnum"];
                newItem["productcodes_json"] = itemRow["productcodes_json"];
                newItem["productstocktype"] = itemRow["productstocktype"];
                newItem["productfactorynums"] = itemRow["productfactorynums"];
                newItem["productfactorynum"] = "[]";
                newItem["productcomment"] = itemRow["productcomment"];
                newItem["productgroup"] = itemRow["productgroup"];
                newItem["product_kozv_szolg"] = itemRow["product_kozv_szolg"];
                newItem["product_eloleg_tipus"] = itemRow["product_eloleg_tipus"];
                newItem["product_nav_json"] = itemRow["product_nav_json"];
                itemsDataSet.Tables["offeritems"].Rows.Add(newItem);
                DataGridViewRow newRow = addNewItem(newItem);
                if (!Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF",
                    payMethodBox.SelectedIndex != 0,
                    ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    MessageBox.Show("A legutóbb hozzáadott termékkel az árajánlat végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The copy is removed from both the table and the grid when the total would
                    // exceed the limit.
                    itemsDataSet.Tables["offeritems"].Rows.Remove(newItem);
                    itemsView.Rows.Remove(newRow);
                    return;
                }
                // On success, the copy's quantity cell is opened for editing.
                itemsView.Focus();
                itemsView.CurrentCell = newRow.Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Opens the item dialog for a new line. resetForm passes the current partner discount and
        /// currency each time, because the dialog instance is reused.
        /// </summary>
        private void addNewBtn_Click(object sender, EventArgs e)
        {
            // The currency rate lookup requires a currencies row matching the selected iso code.
            double currencyValue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue + "'")[0]["value"]);
            if (addForm == null)
                addForm = new AddItemForm(partnerDiscount, currencyBox.SelectedValue.ToString(), currencyValue, DocumentTransactionType.Static, false);
            addForm.resetForm(partnerDiscount, currencyBox.SelectedValue.ToString(), currencyValue);
            if (addForm.ShowDialog(this) == DialogResult.OK)
            {
                // Only an OK result adds the line, through the same addItem path as catalogue
                // picks.
                addItem(addForm.SelectedProduct);
            }
        }

        private void addBtn_ButtonClick(object sender, EventArgs e)
        {
            // Delegates to the catalogue picker flow.
            addSelectedProduct();
        }

        private void modifyBtn_Click(object sender, EventArgs e)
        {
            // Both ids are parsed from the selected grid row's cell text; nothing happens when no
            // row is selected.
            if (itemsView.SelectedRows.Count > 0)
                modifyItem(Int32.Parse(itemsView.SelectedRows[0].Cells["pid"].Value.ToString()), Int32.Parse(itemsView.SelectedRows[0].Cells["entryid"].Value.ToString()));
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            // Delegates to deleteItem, which also checks for edit mode.
            deleteItem();
        }

        private void copyBtn_Click(object sender, EventArgs e)
        {
            // Delegates to copyItem, which does nothing without a selected row.
            copyItem();
        }
        #endregion
    }
}
