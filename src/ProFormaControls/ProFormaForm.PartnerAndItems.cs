/*
 * Handles the partner fields and item lines of the pro forma form. Partner edits mark the form
 * dirty and re-run partner validation. A partner can be loaded from a picker, or a new one saved,
 * which fills in its five-digit code. Each item exists twice: as a row in the "proformaitems"
 * DataTable, which pricing reads, and as a row in itemsView, which the user sees. Add, copy and
 * modify first change the DataTable row, then recompute the totals with Document.calculatePrices,
 * and undo the change when that reports the total as too large. Only after that do they update the
 * grid, re-sort it and put the quantity cell into edit mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Szamlazo.InvoiceControls;
using Szamlazo.SharedControls;

namespace Szamlazo.ProFormaControls
{
    public partial class ProFormaForm : ExtendedForm
    {
        /// <summary>
        /// Limits the tax number to 20 characters before marking the form dirty and validating.
        /// Assigning the cut text raises this handler again, but the second pass is already within
        /// the limit and does not cut again.
        /// </summary>
        void taxnumBox_TextChanged(object sender, EventArgs e)
        {
            if (taxnumBox.Text.Length > 20)
                taxnumBox.Text = taxnumBox.Text.Substring(0, 20);
            this.setDirty();
            this.validatePartner();
        }

        /// <summary>
        /// The EU tax number only marks the form dirty; unlike the domestic tax number it does not
        /// trigger partner validation.
        /// </summary>
        void eutaxnumBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
        }

        /// <summary>
        /// SelectionChangeCommitted is raised only by the user's own choice in the list, so code
        /// that sets countryBox.Text (clear and load) sets the tax number mask itself.
        /// </summary>
        void countryBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Hungary gets the fixed 8-1-2 digit mask; every other country gets an empty mask,
            // which allows free text.
            this.taxnumBox.Mask = this.countryBox.SelectedItem.ToString() == "Magyarország" ? "00000000-0-00" : "";
            this.setDirty();
            this.validatePartner();
        }

        private void selectPartnerBtn_Click(object sender, EventArgs e)
        {
            // The picker dialog is created once and kept in partnerForm, so later openings reuse
            // the same instance.
            if (this.partnerForm == null) this.partnerForm = new selectPartnerForm();
            if (this.partnerForm.ShowDialog(this) == DialogResult.OK)
            {
                this.loadPartner(this.partnerForm.SelectedPartner);
            }
        }

        /// <summary>
        /// Saves only a partner typed in by hand, one whose code box is still empty. After a
        /// successful save the code box is filled, so pressing the button again is refused by the
        /// first check.
        /// </summary>
        private void savePartnerBtn_Click(object sender, EventArgs e)
        {
            if (this.codeBox.TextLength > 0)
            {
                MessageBox.Show("Csak újonnan megadott, vevőkóddal nem rendelkező partner adatait lehet elmenteni. Meglévő partner adatai a Partnerek törzsben frissíthetőek.",
                    "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Returns silently if validation fails or if the name, city or address is empty, which
            // are the minimum needed for a partner record.
            if (!this.validatePartner()) return;
            if (this.nameBox.TextLength == 0 || this.cityBox.TextLength == 0 || this.addressBox.TextLength == 0) return;
            Partner partner = new Partner();
            // The code is left empty for the database layer to assign. The detailed address parts,
            // which this form has no boxes for, are stored as empty strings.
            partner.code = "";
            partner.name = this.nameBox.Text;
            partner.area = this.areaBox.Text;
            partner.city = this.cityBox.Text;
            partner.address = this.addressBox.Text;
            partner.district = "";
            partner.location = "";
            partner.locationType = "";
            partner.lot = "";
            partner.building = "";
            partner.stairway = "";
            partner.level = "";
            partner.door = "";
            partner.country = this.countryBox.Text;
            partner.bank = this.bankBox.Text;
            partner.swift = this.swiftBox.Text;
            // Builds the bank account number as three dash-joined groups, with zeros when the
            // third group is empty. For example, "11111111" and "22222222" with an empty third box
            // give "11111111-22222222-00000000". If the first box is empty, no account number is
            // stored at all.
            if (this.ban1Box.TextLength > 0)
                partner.ban = this.ban1Box.Text + "-" + this.ban2Box.Text + "-" + (this.ban3Box.TextLength > 0 ? this.ban3Box.Text : "00000000");
            else
                partner.ban = "";
            partner.iban = this.ibanBox.Text;
            // Strips spaces and dashes from both ends only, so a value made of nothing but
            // separators becomes empty while inner dashes of a masked Hungarian number are kept.
            partner.taxnum = this.taxnumBox.Text.Trim(" -".ToCharArray());
            partner.eutaxnum = this.eutaxnumBox.Text;
            // A newly saved partner always gets zero discount here; the discount can only come
            // from an existing partner record through loadPartner.
            partner.discount = 0;
            // savePartner returns the new partner code, and any value below 1 is treated as
            // failure, leaving the code box empty so the user can try again.
            int code = DB.Interface.savePartner(partner);
            if (code < 1) return;
            // Shows the code as five digits, for example 42 becomes "00042".
            this.codeBox.Text = code.ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// Resets every partner field to an empty new-partner state with the country set to
        /// Hungary.
        /// </summary>
        private void clearPartnerBtn_Click(object sender, EventArgs e)
        {
            this.codeBox.Text = "";
            this.nameBox.Text = "";
            this.areaBox.Text = "";
            this.cityBox.Text = "";
            this.addressBox.Text = "";
            this.bankBox.Text = "";
            this.swiftBox.Text = "";
            this.ban1Box.Text = "";
            this.ban2Box.Text = "";
            this.ban3Box.Text = "";
            this.ibanBox.Text = "";
            // The mask is put back to the Hungarian form to match the default country, and it is
            // set before the text is cleared so the empty text is laid out under the right mask.
            this.taxnumBox.Mask = "00000000-0-00";
            this.taxnumBox.Text = "";
            this.eutaxnumBox.Text = "";
            this.countryBox.Text = "Magyarország";
            // Clearing the partner also drops its discount, so products added afterwards get no
            // partner discount.
            this.partnerDiscount = 0;
        }

        /// <summary>
        /// Copies a stored partner into the form fields. partnerDiscount is kept for later item
        /// additions.
        /// </summary>
        void loadPartner(Partner partner)
        {
            this.codeBox.Text = partner.code;
            this.nameBox.Text = partner.name;
            this.countryBox.Text = partner.country;
            this.areaBox.Text = partner.area;
            this.cityBox.Text = partner.city;
            this.addressBox.Text = partner.address;
            this.bankBox.Text = partner.bank;
            // The mask is chosen from the partner's country before the tax number is assigned, so
            // the stored number is laid out under the matching mask.
            this.taxnumBox.Mask = partner.country == "Magyarország" ? "00000000-0-00" : "";
            this.taxnumBox.Text = partner.taxnum;
            // A stored account number is expected as three dash-separated groups. Any other shape,
            // including an empty string, which splits into a single part, clears all three boxes.
            string[] components = partner.ban.Split('-');
            if (components.Length == 3)
            {
                this.ban1Box.Text = components[0];
                this.ban2Box.Text = components[1];
                this.ban3Box.Text = components[2];
            }
            else
            {
                this.ban1Box.Text = "";
                this.ban2Box.Text = "";
                this.ban3Box.Text = "";
            }
            this.ibanBox.Text = partner.iban;
            this.swiftBox.Text = partner.swift;
            this.eutaxnumBox.Text = partner.eutaxnum;
            this.partnerDiscount = partner.discount;
            // paymethod is 1-based and 0 means no default, so the combo index is paymethod - 1;
            // for example paymethod 2 selects index 1. With no current selection the default is
            // applied silently. If a different method is already chosen, the user is asked before
            // it is replaced.
            if (partner.paymethod > 0)
            {
                if (this.payMethodBox.SelectedIndex == -1) this.payMethodBox.SelectedIndex = partner.paymethod - 1;
                else if (this.payMethodBox.SelectedIndex != partner.paymethod - 1 &&
                    MessageBox.Show("A kiválasztott ügyfél alapértelmezett fizetési módja: " + Constants.paymethodTypes[partner.paymethod - 1] + "\n" +
                    "Legyen ez a díjbekérő fizetési módja?", "Fizetési mód", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    this.payMethodBox.SelectedIndex = partner.paymethod - 1;
            }
        }

        /// <summary>
        /// Creates the grid row for a DataTable item row, fills the unit and tax combo cells,
        /// computes the derived price columns and sets the numeric limits. It returns the new grid
        /// row so callers can remove it again on rollback or focus it.
        /// </summary>
        private DataGridViewRow addNewItem(DataRow productRow)
        {
            DataGridViewRow newRow = this.itemsView.Rows[this.itemsView.Rows.Add()];
            newRow.Cells["pid"].Value = productRow["productid"];
            newRow.Cells["entryid"].Value = productRow["entryid"];
            newRow.Cells["code"].Value = productRow["productcode"];
            newRow.Cells["name"].Value = productRow["productname"];
            newRow.Cells["engname"].Value = productRow["productengname"];
            newRow.Cells["group"].Value = productRow["productgroup"];
            newRow.Cells["quantity"].Value = Convert.ToDouble(productRow["productquantity"]);
            newRow.Cells["discount"].Value = Convert.ToDouble(productRow["productdiscount"]);
            // Each row's unit list is built from the units table. The product's own unit is
            // appended if it is not among them, so the value assigned next is one of the cell's
            // items.
            foreach (DataRow unit in unitDataSet.Tables["units"].Rows)
            {
                ((DataGridViewComboBoxCell)newRow.Cells["unit"]).Items.Add(unit["abbrev"].ToString());
            }
            if (!((DataGridViewComboBoxCell)newRow.Cells["unit"]).Items.Contains(productRow["productunit"]))
                ((DataGridViewComboBoxCell)newRow.Cells["unit"]).Items.Add(productRow["productunit"]);
            ((DataGridViewComboBoxCell)newRow.Cells["unit"]).Value = productRow["productunit"];
            // The tax cell has three modes. A foreign document offers only the fixed
            // export-exemption entry. A locked document offers only the product's stored tax name.
            // Otherwise the cell is bound to the shared taxes list.
            if (this.isForeign)
            {
                ((DataGridViewComboBoxCell)newRow.Cells["taxpercentage"]).DataSource = null;
                ((DataGridViewComboBoxCell)newRow.Cells["taxpercentage"]).Items.Add("Áfamentes export");
                newRow.Cells["taxpercentage"].Value = "Áfamentes export";
            }
            else if (this.locked)
            {
                ((DataGridViewComboBoxCell)newRow.Cells["taxpercentage"]).DataSource = null;
                ((DataGridViewComboBoxCell)newRow.Cells["taxpercentage"]).Items.Add(productRow["producttaxname"]);
                newRow.Cells["taxpercentage"].Value = productRow["producttaxname"];
            }
            else
            {
                bool found = false;
                // Adds the product's tax to the shared taxes list when no tax of that name is
                // there yet, so the bound cell can show it. Because the list is shared, the new
                // entry becomes visible to every row bound to it.
                foreach (Tax tax in taxes)
                {
                    if (tax.Name == productRow["producttaxname"].ToString())
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    taxes.Add(new Tax(productRow["producttaxname"].ToString(), Convert.ToDouble(productRow["producttax"]), ""));
                }
                ((DataGridViewComboBoxCell)newRow.Cells["taxpercentage"]).DataSource = taxes;
                ((DataGridViewComboBoxCell)newRow.Cells["taxpercentage"]).DisplayMember = "Name";
                ((DataGridViewComboBoxCell)newRow.Cells["taxpercentage"]).ValueMember = "Name";
                ((DataGridViewComboBoxCell)newRow.Cells["taxpercentage"]).Value = productRow["producttaxname"].ToString();
            }
            newRow.Cells["price"].Value = Convert.ToDouble(productRow["productprice"]);
            newRow.Cells["importnum"].Value = productRow["productimportnum"];

            // A unit of "-" makes the quantity cell read-only.
            newRow.Cells["quantity"].ReadOnly = productRow["productunit"].ToString() == "-";

            // Fills the derived columns (producttaxprice, productvalue, producttaxvalue,
            // productsubtotal) in the DataRow before they are copied into the grid cells below.
            calculatePricesInDataSet(productRow, false);
            newRow.Cells["taxprice"].Value = Convert.ToDouble(productRow["producttaxprice"]);
            newRow.Cells["value"].Value = Convert.ToDouble(productRow["productvalue"]);
            newRow.Cells["taxvalue"].Value = Convert.ToDouble(productRow["producttaxvalue"]);
            newRow.Cells["subtotal"].Value = Convert.ToDouble(productRow["productsubtotal"]);

            ((NumericCell)newRow.Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999 / (Convert.ToDouble(productRow["productsubtotal"]) / Convert.ToDouble(productRow["productquantity"]))));
            ((NumericCell)newRow.Cells["quantity"]).Minimum = -1 * ((NumericCell)newRow.Cells["quantity"]).Maximum;
            ((NumericCell)newRow.Cells["taxprice"]).Maximum = Math.Abs((9.99999999E8) * (1 + Convert.ToDouble(productRow["producttax"]) / 100));
            ((NumericCell)newRow.Cells["taxprice"]).Minimum = -1 * ((NumericCell)newRow.Cells["taxprice"]).Maximum;

            ((NumericCell)newRow.Cells["quantity"]).Formatter = UnitFormatters.Get(productRow["productunit"].ToString());

            // The grid is re-sorted after every insert, so the new row may not end up last;
            // callers rely on the returned row rather than its position.
            this.itemsView.Sort(new ProFormaForm.itemsRowComparer(SortOrder.Ascending));

            return newRow;
        }

        /// <summary>
        /// Adds every product chosen in the product picker, each converted into the document's
        /// currency and given the current partner discount.
        /// </summary>
        private void addSelectedProduct()
        {
            if (this.productForm == null) this.productForm = new Szamlazo.SharedControls.selectProductForm(DocumentTransactionType.Static, true);
            if (this.productForm.ShowDialog(this) == DialogResult.OK)
            {
                foreach (Product _product in this.productForm.SelectedProducts)
                {
                    Product product = _product;
                    product.discount = this.partnerDiscount;
                    // The exchange rate is the "value" of the currencies row whose iso matches the
                    // selected currency. The catalogue price is divided by it, for example 40000
                    // at rate 400 gives 100.
                    double exchangeRate = Convert.ToDouble(this.currenciesDataSet.Tables["currencies"].Select("iso = '" + this.currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
                    try
                    {
                        Double tmp = product.price / exchangeRate;
                        // A converted price beyond ±999999999 is refused with a warning. The
                        // return ends the whole loop, so the remaining selected products are not
                        // added, while those added before stay.
                        if (tmp > 999999999 || tmp < -999999999)
                        {
                            MessageBox.Show("A kiválasztott termék ára a díjbekérő pénznemére átváltva túl magas, ezért nem adható hozzá.",
                                "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        product.price = tmp;
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show("A kiválasztott termék ára a díjbekérő pénznemére átváltva túl magas, ezért nem adható hozzá.",
                                "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    this.addItem(product);
                }
            }
        }

        /// <summary>
        /// Appends a product as a new DataTable row and grid row, then recomputes the document
        /// totals. If the new total is over the allowed maximum, it removes both rows again.
        /// </summary>
        private void addItem(Product product)
        {
            DataRow row = this.itemsDataSet.Tables["proformaitems"].NewRow();
            row["productid"] = product.id;
            row["productcode"] = product.code;
            row["producttype"] = product.type;
            row["productsubtype"] = product.subtype;
            row["productname"] = product.name;
            row["productengname"] = product.engname;
            row["productunit"] = product.unit;
            row["productprice"] = product.price;
            row["producttax"] = product.tax;
            row["producttaxname"] = product.taxname;
            row["productquantity"] = product.quantity;
            row["productdiscount"] = product.discount;
            row["productimportnum"] = product.importnum;
            row["productcodes_json"] = product.productcodes_json;
            // Stock columns carry real values only when the StockControl module is on. The chosen
            // factory numbers always start as an empty JSON array for a new line.
            if (Settings.Module.StockControl)
            {
                row["productstocktype"] = product.stockType;
                row["productfactorynums"] = product.factorynums;
                row["productfactorynum"] = "[]";
            }
            else
            {
                row["productstocktype"] = 0;
                row["productfactorynums"] = 0;
                row["productfactorynum"] = "[]";
            }
            // An empty comment is stored as DBNull rather than an empty string. ProductFromDataRow
            // turns DBNull back into an empty string through ToString.
            if (product.comment.Length > 0)
                row["productcomment"] = product.comment;
            else
                row["productcomment"] = DBNull.Value;
            row["productgroup"] = product.group;
            row["product_kozv_szolg"] = product.kozv_szolg;
            row["product_eloleg_tipus"] = product.eloleg;
            row["product_nav_json"] = product.nav_json;
            // The row must be in the table before addNewItem and calculatePrices run, because both
            // read the table's rows.
            this.itemsDataSet.Tables["proformaitems"].Rows.Add(row);
            DataGridViewRow newRow = this.addNewItem(row);
            // calculatePrices fills the price, tax and total boxes through the ref parameters and
            // returns false when the total exceeds the maximum. In that case the DataTable row and
            // the grid row are both taken out, so the two views stay in step.
            if (!Document.calculatePrices(this.itemsDataSet.Tables["proformaitems"], this.currencyBox.SelectedValue.ToString() == "HUF",
                this.payMethodBox.SelectedIndex != 0, ref this.priceBox, ref this.taxBox, ref this.totalPriceBox))
            {
                MessageBox.Show("A legutóbb hozzáadott termékkel a díjbekérő végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.",
                    "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.itemsDataSet.Tables["proformaitems"].Rows.Remove(row);
                this.itemsView.Rows.Remove(newRow);
                return;
            }
            // Leaves the user editing the quantity of the new line.
            this.itemsView.Focus();
            this.itemsView.CurrentCell = newRow.Cells["quantity"];
            this.itemsView.BeginEdit(true);
        }

        /// <summary>
        /// Builds a Product from an item row, mapping the same columns that addItem writes. It is
        /// used to preload the edit dialog.
        /// </summary>
        public static Product ProductFromDataRow(DataRow itemRow)
        {
            Product currentProduct = new Product();
            currentProduct.id = Convert.ToInt32(itemRow["productid"]);
            currentProduct.name = itemRow["productname"].ToString();
            currentProduct.engname = itemRow["productengname"].ToString();
            currentProduct.code = itemRow["productcode"].ToString();
            currentProduct.type = Convert.ToInt32(itemRow["producttype"]);
            currentProduct.subtype = Convert.ToInt32(itemRow["productsubtype"]);
            currentProduct.importnum = itemRow["productimportnum"].ToString();
            currentProduct.productcodes_json = itemRow["productcodes_json"].ToString();
            currentProduct.unit = itemRow["productunit"].ToString();
            currentProduct.price = Convert.ToDouble(itemRow["productprice"]);
            currentProduct.tax = Convert.ToDouble(itemRow["producttax"]);
            currentProduct.taxname = itemRow["producttaxname"].ToString();
            currentProduct.discount = Convert.ToDouble(itemRow["productdiscount"]);
            currentProduct.stockType = Convert.ToInt32(itemRow["productstocktype"]);
            currentProduct.factorynums = Convert.ToInt32(itemRow["productfactorynums"]);
            // The factory number array is not read back from productfactorynum; it always starts
            // empty here.
            currentProduct.factorynumArray = currentProduct.factorynumArray = new string[0];
            currentProduct.quantity = Convert.ToDouble(itemRow["productquantity"]);
            currentProduct.comment = itemRow["productcomment"].ToString();
            currentProduct.group = itemRow["productgroup"].ToString();
            currentProduct.kozv_szolg = Convert.ToInt32(itemRow["product_kozv_szolg"]);
            currentProduct.eloleg = Convert.ToInt32(itemRow["product_eloleg_tipus"]);
            currentProduct.nav_json = itemRow["product_nav_json"].ToString();
            return currentProduct;
        }

        /// <summary>
        /// Edits one item through AddItemForm, found by entryid. The pid argument is not used. On
        /// OK the row is overwritten, and every column is restored from a snapshot if the new total
        /// is too large.
        /// </summary>
        private void modifyItem(int pid, int entryid)
        {
            DataRow itemRow;
            double exchangeRate = Convert.ToDouble(this.currenciesDataSet.Tables["currencies"].Select("iso = '" + this.currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            string query = String.Format("entryid = '{0}'", entryid);
            itemRow = this.itemsDataSet.Tables["proformaitems"].Select(query)[0];
            // The dialog is created once with the discount and currency current at that moment.
            // Later calls only pass the current currency, rate and product through setProduct.
            if (this.addForm == null) this.addForm = new AddItemForm(this.partnerDiscount, this.currencyBox.SelectedValue.ToString(), exchangeRate, DocumentTransactionType.Static, false);
            this.addForm.setProduct(this.currencyBox.SelectedValue.ToString(), exchangeRate, ProductFromDataRow(itemRow));
            DialogResult dialogResult;
            // An exception while showing the dialog ends the edit with the item left unchanged.
            try
            {
                dialogResult = this.addForm.ShowDialog(this);
            }
            catch (Exception)
            {
                return;
            }
            if (dialogResult == DialogResult.OK)
            {
                // tmpRow is created from the same table but never added to it. It only holds a
                // column-by-column copy of the row's values before the edit, so they can be
                // restored.
                DataRow tmpRow = this.itemsDataSet.Tables["proformaitems"].NewRow();
                for (int i = 0; i < tmpRow.Table.Columns.Count; i++) tmpRow[i] = itemRow[i];
                itemRow["productid"] = this.addForm.SelectedProduct.id;
                itemRow["productcode"] = this.addForm.SelectedProduct.code;
                itemRow["producttype"] = this.addForm.SelectedProduct.type;
                itemRow["productsubtype"] = this.addForm.SelectedProduct.subtype;
                itemRow["productname"] = this.addForm.SelectedProduct.name;
                itemRow["productengname"] = this.addForm.SelectedProduct.engname;
                itemRow["productunit"] = this.addForm.SelectedProduct.unit;
                itemRow["producttax"] = this.addForm.SelectedProduct.tax;
                itemRow["producttaxname"] = this.addForm.SelectedProduct.taxname;
                itemRow["productimportnum"] = this.addForm.SelectedProduct.importnum;
                itemRow["productcodes_json"] = this.addForm.SelectedProduct.productcodes_json;
                itemRow["productprice"] = this.addForm.SelectedProduct.price;
                itemRow["productquantity"] = this.addForm.SelectedProduct.quantity;
                itemRow["productdiscount"] = this.addForm.SelectedProduct.discount;
                if (Settings.Module.StockControl)
                {
                    itemRow["productstocktype"] = this.addForm.SelectedProduct.stockType;
                    itemRow["productfactorynums"] = this.addForm.SelectedProduct.factorynums;
                    if (this.addForm.SelectedProduct.factorynums == 0)
                        itemRow["productfactorynum"] = "[]";
                    else
                        itemRow["productfactorynum"] = Newtonsoft.Json.JsonConvert.SerializeObject(this.addForm.SelectedProduct.factorynumArray);
                }
                else
                {
                    itemRow["productstocktype"] = 0;
                    itemRow["productfactorynums"] = 0;
                    itemRow["productfactorynum"] = "[]";
                }
                if (this.addForm.SelectedProduct.comment.Length > 0)
                    itemRow["productcomment"] = this.addForm.SelectedProduct.comment;
                else
                    itemRow["productcomment"] = DBNull.Value;
                itemRow["productgroup"] = this.addForm.SelectedProduct.group;
                itemRow["product_kozv_szolg"] = this.addForm.SelectedProduct.kozv_szolg;
                itemRow["product_eloleg_tipus"] = this.addForm.SelectedProduct.eloleg;
                itemRow["product_nav_json"] = this.addForm.SelectedProduct.nav_json;
                // Recomputes the row's derived columns first, so the document total check below
                // sees the edited line's new subtotal.
                this.calculatePricesInDataSet(itemRow, false);
                if (!Document.calculatePrices(this.itemsDataSet.Tables["proformaitems"], this.currencyBox.SelectedValue.ToString() == "HUF",
                    this.payMethodBox.SelectedIndex != 0, ref this.priceBox, ref this.taxBox, ref this.totalPriceBox))
                {
                    // On overflow every column, including the derived ones, gets its earlier value
                    // back. The grid update below then shows the restored values.
                    for (int i = 0; i < tmpRow.Table.Columns.Count; i++) itemRow[i] = tmpRow[i];
                    MessageBox.Show("A díjbekérő végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.",
                        "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The grid is updated through SelectedRows[0], which relies on the selected grid
                // row being the one whose entryid was passed in, as modifyBtn_Click does.
                this.itemsView.SelectedRows[0].Cells["pid"].Value = itemRow["productid"];
                this.itemsView.SelectedRows[0].Cells["entryid"].Value = itemRow["entryid"];
                this.itemsView.SelectedRows[0].Cells["importnum"].Value = itemRow["productimportnum"];
                this.itemsView.SelectedRows[0].Cells["code"].Value = itemRow["productcode"];
                this.itemsView.SelectedRows[0].Cells["name"].Value = itemRow["productname"];
                this.itemsView.SelectedRows[0].Cells["engname"].Value = itemRow["productengname"];
                this.itemsView.SelectedRows[0].Cells["group"].Value = itemRow["productgroup"];
                this.itemsView.SelectedRows[0].Cells["quantity"].Value = Convert.ToDouble(itemRow["productquantity"]);
                // As in addNewItem, a unit missing from the combo's items is appended before it is
                // assigned as the value.
                if (!((DataGridViewComboBoxCell)this.itemsView.SelectedRows[0].Cells["unit"]).Items.Contains(itemRow["productunit"]))
                    ((DataGridViewComboBoxCell)this.itemsView.SelectedRows[0].Cells["unit"]).Items.Add(itemRow["productunit"]);
                ((DataGridViewComboBoxCell)this.itemsView.SelectedRows[0].Cells["unit"]).Value = itemRow["productunit"];
                this.itemsView.SelectedRows[0].Cells["price"].Value = Convert.ToDouble(itemRow["productprice"]);
                this.itemsView.SelectedRows[0].Cells["taxprice"].Value = itemRow["producttaxprice"];
                this.itemsView.SelectedRows[0].Cells["discount"].Value = Convert.ToDouble(itemRow["productdiscount"]);
                this.itemsView.SelectedRows[0].Cells["value"].Value = Convert.ToDouble(itemRow["productvalue"]);
                // Foreign documents keep their single fixed export-exemption tax entry, so only
                // domestic rows have their tax cell updated.
                if (!this.isForeign)
                {
                    DataGridViewComboBoxCell taxCell = (DataGridViewComboBoxCell)this.itemsView.SelectedRows[0].Cells["taxpercentage"];
                    // A tax name missing from the shared list is added to it, as for a new line.
                    if (!this.taxes.Exists(x => x.Name == itemRow["producttaxname"].ToString()))
                    {
                        this.taxes.Add(new Tax(itemRow["producttaxname"].ToString(), Convert.ToDouble(itemRow["producttax"]), ""));
                        // The DataSource is reset to null and then set again so the cell picks up
                        // the entry just added to the list.
                        taxCell.DataSource = null;
                        taxCell.DataSource = this.taxes;
                        taxCell.DisplayMember = "Name";
                        taxCell.ValueMember = "Name";
                    }
                    taxCell.Value = itemRow["producttaxname"];
                }
                this.itemsView.SelectedRows[0].Cells["taxvalue"].Value = Convert.ToDouble(itemRow["producttaxvalue"]);
                this.itemsView.SelectedRows[0].Cells["subtotal"].Value = Convert.ToDouble(itemRow["productsubtotal"]);

                ((NumericCell)this.itemsView.SelectedRows[0].Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999 / (Convert.ToDouble(itemRow["productsubtotal"]) / Convert.ToDouble(itemRow["productquantity"]))));
                ((NumericCell)this.itemsView.SelectedRows[0].Cells["quantity"]).Minimum = -1 * ((NumericCell)this.itemsView.SelectedRows[0].Cells["quantity"]).Maximum;
                ((NumericCell)this.itemsView.SelectedRows[0].Cells["taxprice"]).Maximum = Math.Abs((9.99999999E8) * (1 + Convert.ToDouble(itemRow["producttax"]) / 100));
                ((NumericCell)this.itemsView.SelectedRows[0].Cells["taxprice"]).Minimum = -1 * ((NumericCell)this.itemsView.SelectedRows[0].Cells["taxprice"]).Maximum;

                this.itemsView.SelectedRows[0].Cells["quantity"].ReadOnly = itemRow["productunit"].ToString() == "-";

                ((NumericCell)this.itemsView.SelectedRows[0].Cells["quantity"]).Formatter = UnitFormatters.Get(itemRow["productunit"].ToString());

                this.setDirty();
                // The row object is kept before sorting so that focus and editing follow the
                // edited line to its new position.
                DataGridViewRow row = this.itemsView.SelectedRows[0];
                this.itemsView.Sort(new ProFormaForm.itemsRowComparer(SortOrder.Ascending));
                this.itemsView.Focus();
                this.itemsView.CurrentCell = row.Cells["quantity"];
                this.itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Removes the selected item from both the DataTable and the grid, then recomputes the
        /// totals. It does nothing while a cell is being edited.
        /// </summary>
        private void deleteItem()
        {
            if (this.itemsView.IsCurrentCellInEditMode) return;
            if (this.itemsView.SelectedRows.Count > 0)
            {
                // DataRow.Delete marks a row loaded from storage as Deleted and keeps it in the
                // table, but drops a row that was only added since the last AcceptChanges.
                this.itemsDataSet.Tables["proformaitems"].Select("entryid = " + this.itemsView.SelectedRows[0].Cells["entryid"].Value)[0].Delete();
                this.itemsView.Rows.Remove(this.itemsView.SelectedRows[0]);
                // The overflow result is not checked here, since the total after removing a line
                // is not treated as an overflow case.
                Document.calculatePrices(this.itemsDataSet.Tables["proformaitems"], this.currencyBox.SelectedValue.ToString() == "HUF",
                    this.payMethodBox.SelectedIndex != 0, ref this.priceBox, ref this.taxBox, ref this.totalPriceBox);
            }
        }

        /// <summary>
        /// Duplicates the selected item as a new line with the same product, price, quantity and
        /// discount. The copy's factory numbers start empty and its entryid is not copied from the
        /// original.
        /// </summary>
        private void copyItem()
        {
            if (this.itemsView.SelectedRows.Count > 0)
            {
                DataRow existingRow = this.itemsDataSet.Tables["proformaitems"].Select("entryid = " + this.itemsView.SelectedRows[0].Cells["entryid"].Value.ToString())[0];
                DataRow row = this.itemsDataSet.Tables["proformaitems"].NewRow();
                row["productid"] = existingRow["productid"];
                row["productcode"] = existingRow["productcode"];
                row["producttype"] = existingRow["producttype"];
                row["productsubtype"] = existingRow["productsubtype"];
                row["productname"] = existingRow["productname"];
                row["productengname"] = existingRow["productengname"];
                row["productunit"] = existingRow["productunit"];
                row["productprice"] = existingRow["productprice"];
                row["producttax"] = existingRow["producttax"];
                row["producttaxname"] = existingRow["producttaxname"];
                row["productquantity"] = existingRow["productquantity"];
                row["productdiscount"] = existingRow["productdiscount"];
                row["productimportnum"] = existingRow["productimportnum"];
                row["productcodes_json"] = existingRow["productcodes_json"];
                row["productStockType"] = existingRow["productStockType"];
                row["productfactorynums"] = existingRow["productfactorynums"];
                row["productfactorynum"] = "[]";
                row["productcomment"] = existingRow["productcomment"];
                row["productgroup"] = existingRow["productgroup"];
                row["product_kozv_szolg"] = existingRow["product_kozv_szolg"];
                row["product_eloleg_tipus"] = existingRow["product_eloleg_tipus"];
                row["product_nav_json"] = existingRow["product_nav_json"];
                // Adds the copy with the same rollback as addItem: if the totals exceed the
                // maximum, the DataTable row and the grid row are both removed.
                this.itemsDataSet.Tables["proformaitems"].Rows.Add(row);
                DataGridViewRow newRow = this.addNewItem(row);
                if (!Document.calculatePrices(this.itemsDataSet.Tables["proformaitems"], this.currencyBox.SelectedValue.ToString() == "HUF",
                    this.payMethodBox.SelectedIndex != 0, ref this.priceBox, ref this.taxBox, ref this.totalPriceBox))
                {
                    MessageBox.Show("A legutóbb hozzáadott termékkel a díjbekérő végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.",
                        "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.itemsDataSet.Tables["proformaitems"].Rows.Remove(row);
                    this.itemsView.Rows.Remove(newRow);
                    return;
                }
                this.itemsView.Focus();
                this.itemsView.CurrentCell = newRow.Cells["quantity"];
                this.itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Lets the user enter a new line by hand in AddItemForm, the same cached dialog that
        /// modifyItem uses.
        /// </summary>
        private void addNewBtn_Click(object sender, EventArgs e)
        {
            double exchangeRate = Convert.ToDouble(this.currenciesDataSet.Tables["currencies"].Select("iso = '" + this.currencyBox.SelectedValue + "'")[0]["value"]);
            if (this.addForm == null) this.addForm = new AddItemForm(this.partnerDiscount, this.currencyBox.SelectedValue.ToString(), exchangeRate, DocumentTransactionType.Static, false);
            // resetForm clears the previous contents and passes in the current discount, currency
            // and rate, since the cached dialog keeps whatever it was constructed or last set
            // with.
            this.addForm.resetForm(this.partnerDiscount, this.currencyBox.SelectedValue.ToString(), exchangeRate);
            if (this.addForm.ShowDialog(this) == DialogResult.OK)
            {
                this.addItem(this.addForm.SelectedProduct);
            }
        }

        /// <summary>
        /// Adds products from the product picker.
        /// </summary>
        private void addBtn_ButtonClick(object sender, EventArgs e)
        {
            this.addSelectedProduct();
        }

        /// <summary>
        /// Reads pid and entryid back from the selected row's hidden cells as text and parses them
        /// as integers before editing.
        /// </summary>
        private void modifyBtn_Click(object sender, EventArgs e)
        {
            if (this.itemsView.SelectedRows.Count > 0)
                this.modifyItem(Int32.Parse(this.itemsView.SelectedRows[0].Cells["pid"].Value.ToString()), Int32.Parse(this.itemsView.SelectedRows[0].Cells["entryid"].Value.ToString()));
        }

        /// <summary>
        /// Forwards to deleteItem, which also makes sure no cell is being edited.
        /// </summary>
        private void deleteBtn_Click(object sender, EventArgs e)
        {
            this.deleteItem();
        }

        /// <summary>
        /// Forwards to copyItem for the selected row.
        /// </summary>
        private void copyBtn_Click(object sender, EventArgs e)
        {
            this.copyItem();
        }
    }
}
