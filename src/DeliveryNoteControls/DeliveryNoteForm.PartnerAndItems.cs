using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Szamlazo.SharedControls;
using Szamlazo.InvoiceControls;
using Szamlazo.StockControls;


namespace Szamlazo.DeliveryNoteControls
{
    public partial class DeliveryNoteForm : ExtendedForm
    {
        private void selectPartnerBtn_Click(object sender, EventArgs e)
        {
            if (partnerForm == null)
            {
                partnerForm = new selectPartnerForm();
            }

            if (partnerForm.ShowDialog(this) == DialogResult.OK)
            {
                loadPartner(partnerForm.SelectedPartner);
            }
        }

        /// <summary>
        /// Only a partner without a customer code can be saved from here. Existing partners are
        /// edited in the partner master data.
        /// </summary>
        private void savePartnerBtn_Click(object sender, EventArgs e)
        {
            if (codeBox.TextLength > 0)
            {
                MessageBox.Show("Csak újonnan megadott, vevőkóddal nem rendelkező partner adatait lehet elmenteni. "
                    + "Meglévő partner adatai a Partnerek törzsben frissíthetőek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!validatePartner())
            {
                return;
            }

            // Name, city and address are required. If any is empty the save is dropped without a
            // message.
            if (nameBox.TextLength == 0 || cityBox.TextLength == 0 || addressBox.TextLength == 0)
            {
                return;
            }

            var partner = new Partner
            {
                code = "",
                name = nameBox.Text,
                area = areaBox.Text,
                city = cityBox.Text,
                address = addressBox.Text,
                district = "", location = "", locationType = "", lot = "", building = "", stairway = "", level = "", door = "",

                country = countryBox.Text,
                bank = bankBox.Text,
                swift = swiftBox.Text,
                ban = (ban1Box.TextLength > 0 ? (ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text : "00000000")) : ""),
                iban = ibanBox.Text,
                taxnum = taxnumBox.Text.Trim(" -".ToCharArray()),
                eutaxnum = eutaxnumBox.Text,
                discount = 0
            };

            int newCode = DB.Interface.savePartner(partner);
            // A code below 1 means nothing was saved, so the code box stays empty and the partner
            // can be saved again.
            if (newCode < 1)
            {
                return;
            }

            // The code is shown padded to five digits, e.g. 42 becomes "00042".
            codeBox.Text = newCode.ToString().PadLeft(5, '0');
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
            // The mask is set before the text, so the cleared box uses the Hungarian tax number
            // format again.
            taxnumBox.Mask = "00000000-0-00";
            taxnumBox.Text = "";
            eutaxnumBox.Text = "";
            countryBox.Text = "Magyarország";
            this.partnerDiscount = 0;
        }

        private void loadPartner(Partner partner)
        {
            this.codeBox.Text = partner.code;
            this.nameBox.Text = partner.name;
            this.countryBox.Text = partner.country;
            this.areaBox.Text = partner.area;
            this.cityBox.Text = partner.city;
            this.addressBox.Text = partner.address;
            this.bankBox.Text = partner.bank;
            // Only Hungarian partners get the tax number mask. For others it is removed so that
            // foreign formats fit.
            this.taxnumBox.Mask = (partner.country == "Magyarország" ? "00000000-0-00" : "");
            this.taxnumBox.Text = partner.taxnum;

            string[] banArray = partner.ban.Split('-');
            // Only an account number with exactly three groups is split into the boxes. Any other
            // form leaves all three empty.
            if (banArray.Length == 3)
            {
                this.ban1Box.Text = banArray[0];
                this.ban2Box.Text = banArray[1];
                this.ban3Box.Text = banArray[2];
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
        }

        /// <summary>
        /// Builds the grid row for a deliveryitems row that has already been added to the table.
        /// Its derived price columns are filled by calculatePricesInDataSet before being copied.
        /// The grid is re-sorted at the end, so the returned row may not be the last one.
        /// </summary>
        private DataGridViewRow addNewItem(DataRow productRow)
        {
            DataGridViewRow newItemRow = this.itemsView.Rows[this.itemsView.Rows.Add()];
            newItemRow.Cells["pid"].Value = productRow["productid"];
            newItemRow.Cells["entryid"].Value = productRow["entryid"];
            newItemRow.Cells["code"].Value = productRow["productcode"];
            newItemRow.Cells["name"].Value = productRow["productname"];
            newItemRow.Cells["engname"].Value = productRow["productengname"];
            newItemRow.Cells["group"].Value = productRow["productgroup"];
            newItemRow.Cells["quantity"].Value = Convert.ToDouble(productRow["productquantity"]);
            newItemRow.Cells["discount"].Value = Convert.ToDouble(productRow["productdiscount"]);

            foreach (DataRow dr in this.unitDataSet.Tables["units"].Rows)
            {
                ((DataGridViewComboBoxCell)newItemRow.Cells["unit"]).Items.Add(dr["abbrev"].ToString());
            }
            // The product's own unit is added when it is not in the unit list, because a combo box
            // cell cannot show a value that is missing from its items.
            if (!((DataGridViewComboBoxCell)newItemRow.Cells["unit"]).Items.Contains(productRow["productunit"]))
            {
                ((DataGridViewComboBoxCell)newItemRow.Cells["unit"]).Items.Add(productRow["productunit"]);
            }
            ((DataGridViewComboBoxCell)newItemRow.Cells["unit"]).Value = productRow["productunit"];

            // On a foreign note the tax list is replaced by the single export choice. On a locked
            // note it is replaced by the product's own tax name only, so neither can be changed.
            if (isForeign)
            {
                //külföldi számlánál áfa nem megadható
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
                //ha a termék adótartalma nincs benne a comboboxban, hozzáadjuk
                bool isInBox = false;

                foreach (Tax tax in this.taxes)
                {
                    if (tax.Name == productRow["producttaxname"].ToString())
                    {
                        isInBox = true;
                        break;
                    }
                }

                // A tax name from the product that is missing from the shared taxes list is added
                // to that list, so it also shows up for rows added later.
                if (!isInBox)
                {
                    taxes.Add(new Tax(productRow["producttaxname"].ToString(), Convert.ToDouble(productRow["producttax"]), ""));
                }

                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).DataSource = taxes;
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).DisplayMember = "Name";
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).ValueMember = "Name";
                ((DataGridViewComboBoxCell)newItemRow.Cells["taxpercentage"]).Value = productRow["producttaxname"].ToString();
            }

            newItemRow.Cells["price"].Value = Convert.ToDouble(productRow["productprice"]);
            newItemRow.Cells["importnum"].Value = productRow["productimportnum"];

            // A line without serial numbers can have its quantity edited unless its unit is "-". A
            // line with serial numbers always has a read-only quantity, because its quantity comes
            // from the serial count.
            if (Convert.ToInt32(productRow["productfactorynums"]) == 0)
            {
                newItemRow.Cells["factorynum"].Value = "-";
                newItemRow.Cells["quantity"].ReadOnly = (productRow["productunit"].ToString() == "-");
            }
            else
            {
                newItemRow.Cells["factorynum"].Value = String.Join(", ", JsonConvert.DeserializeObject<string[]>(productRow["productfactorynum"].ToString()));
                newItemRow.Cells["quantity"].ReadOnly = true;
            }

            calculatePricesInDataSet(productRow, false);

            newItemRow.Cells["taxprice"].Value = Convert.ToDouble(productRow["producttaxprice"]);
            newItemRow.Cells["value"].Value = Convert.ToDouble(productRow["productvalue"]);
            newItemRow.Cells["taxvalue"].Value = Convert.ToDouble(productRow["producttaxvalue"]);
            newItemRow.Cells["subtotal"].Value = Convert.ToDouble(productRow["productsubtotal"]);

            //Legyen olyan nagy réteg mennyiség, hogy 999 milliárd forintos számlán is elférjen, de ne legyen kisebb max 1 fillérnél.
            ((NumericCell)newItemRow.Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999.000000 / (Convert.ToDouble(productRow["productsubtotal"]) / Convert.ToDouble(productRow["productquantity"]))));
            ((NumericCell)newItemRow.Cells["quantity"]).Minimum = -1 * ((NumericCell)newItemRow.Cells["quantity"]).Maximum;
            ((NumericCell)newItemRow.Cells["taxprice"]).Maximum = Math.Abs(999999999.000000 * (1 + Convert.ToDouble(productRow["producttax"]) / 100));
            ((NumericCell)newItemRow.Cells["taxprice"]).Minimum = -1 * ((NumericCell)newItemRow.Cells["taxprice"]).Maximum;
            ((NumericCell)newItemRow.Cells["quantity"]).Formatter = UnitFormatters.Get(productRow["productunit"].ToString());

            this.itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));

            return newItemRow;
        }

        /// <summary>
        /// Each chosen product's price is divided by the rate of the note's currency, e.g. a price
        /// of 4000 at a rate of 400 becomes 10. If one product's converted price is out of range,
        /// the return stops the whole loop, so the products after it are not added either; the ones
        /// before it stay.
        /// </summary>
        private void addSelectedProduct()
        {
            if (productForm == null)
            {
                productForm = new selectProductForm(DocumentTransactionType.Outgoing, false);
            }

            if (productForm.ShowDialog(this) == DialogResult.OK)
            {
                foreach(Product product in productForm.SelectedProducts)
                {
                    Product tempProduct = product;
                    tempProduct.discount = partnerDiscount;
                    double rate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
                    try
                    {
                        double calculatedPrice = (tempProduct.price / rate);
                        // The ±999999999 limit matches the largest unit price that the taxprice
                        // cell limits in addNewItem are built around.
                        if (calculatedPrice > 999999999.000000 || calculatedPrice < -999999999)
                        {
                            MessageBox.Show("A kiválasztott termék ára a számla pénznemére átváltva túl magas, ezért nem adható hozzá.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        tempProduct.price = calculatedPrice;
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show("A kiválasztott termék ára a számla pénznemére átváltva túl magas, ezért nem adható hozzá.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    addItem(tempProduct);
                }
            }
        }

        /// <summary>
        /// Adds the product first to the deliveryitems table and then to the grid. If the
        /// recalculated totals go over the allowed maximum, it removes both again, so the table and
        /// the grid never stay out of step.
        /// </summary>
        private void addItem(Product product)
        {
            int factorynumCount = product.factorynumArray.Length;
            // A product that needs serial numbers but comes with none is silently skipped, because
            // its quantity would be zero.
            if (product.factorynums == 1 && factorynumCount < 1)
            {
                //no factory nums
                return;
            }

            DataRow newItemRow = this.itemsDataSet.Tables["deliveryitems"].NewRow();

            newItemRow["productid"] = product.id;
            newItemRow["productcode"] = product.code;
            newItemRow["producttype"] = product.type;
            newItemRow["productsubtype"] = product.subtype;
            newItemRow["productname"] = product.name;
            newItemRow["productengname"] = product.engname;
            newItemRow["productunit"] = product.unit;
            newItemRow["productprice"] = product.price;
            newItemRow["producttax"] = product.tax;
            newItemRow["producttaxname"] = product.taxname;
            //mert gyári számos terméknél a gyári számok darabszáma határozza meg a mennyiséget
            newItemRow["productquantity"] = (product.factorynums == 0) ? product.quantity : factorynumCount;
            newItemRow["productdiscount"] = product.discount;
            newItemRow["productimportnum"] = product.importnum;
            newItemRow["productcodes_json"] = product.productcodes_json;

            // Without the stock module, serial numbers and stock type are always stored as "none",
            // so later code treats every line as a plain line.
            if (Settings.Module.StockControl)
            {
                newItemRow["productstocktype"] = product.stockType;
                newItemRow["productfactorynums"] = product.factorynums;
                newItemRow["productfactorynum"] = JsonConvert.SerializeObject(product.factorynumArray);
            }
            else
            {
                newItemRow["productstocktype"] = 0;
                newItemRow["productfactorynums"] = 0;
                newItemRow["productfactorynum"] = "[]";
            }

            if (product.comment.Length > 0)
            {
                newItemRow["productcomment"] = product.comment;
            }
            else
            {
                newItemRow["productcomment"] = DBNull.Value;
            }

            newItemRow["productgroup"] = product.group;
            newItemRow["product_kozv_szolg"] = product.kozv_szolg;
            newItemRow["product_eloleg_tipus"] = product.eloleg;
            newItemRow["product_nav_json"] = product.nav_json;

            // The row must be in the table before calculatePrices runs, because the totals are
            // summed from that table.
            this.itemsDataSet.Tables["deliveryitems"].Rows.Add(newItemRow);

            DataGridViewRow dgRow = addNewItem(newItemRow);

            if (!Document.calculatePrices(this.itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox))
            {
                MessageBox.Show("A legutóbb hozzáadott termékkel a számla végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Both copies of the line are removed, so the totals computed on the next change
                // do not include it.
                this.itemsDataSet.Tables["deliveryitems"].Rows.Remove(newItemRow);
                this.itemsView.Rows.Remove(dgRow);
                return;
            }

            // The note is marked dirty only after the totals have been accepted, so a rejected
            // line leaves the dirty state unchanged.
            setDirty();

            itemsView.Focus();
            itemsView.CurrentCell = dgRow.Cells["quantity"];
            itemsView.BeginEdit(true);
        }

        /// <summary>
        /// Rebuilds a Product from a deliveryitems row. As in addItem, a line with serial numbers
        /// takes its quantity from the number of stored serials, not from the quantity column.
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
            product.factorynumArray = JsonConvert.DeserializeObject<string[]>(itemRow["productfactorynum"].ToString());
            product.quantity = (product.factorynums == 0) ? Convert.ToDouble(itemRow["productquantity"]) : product.factorynumArray.Length;
            product.comment = itemRow["productcomment"].ToString();
            product.group = itemRow["productgroup"].ToString();
            product.kozv_szolg = Convert.ToInt32(itemRow["product_kozv_szolg"]);
            product.eloleg = Convert.ToInt32(itemRow["product_eloleg_tipus"]);
            product.nav_json = itemRow["product_nav_json"].ToString();
            return product;
        }

        /// <summary>
        /// Edits the line whose entryid matches. The whole row is copied first, so every column can
        /// be restored if the new totals go over the maximum.
        /// </summary>
        private void modifyItem(int pid, int entryid)
        {
            double rate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue.ToString() + "'")[0]["value"]);
            string pidFilter = $"entryid = '{entryid}'";
            DataRow itemToModify = this.itemsDataSet.Tables["deliveryitems"].Select(pidFilter)[0];

            if (addForm == null)
            {
                addForm = new AddItemForm(partnerDiscount, currencyBox.SelectedValue.ToString(), rate, DocumentTransactionType.Outgoing, false);
            }

            addForm.setProduct(currencyBox.SelectedValue.ToString(), rate, ProductFromDataRow(itemToModify));

            // If the dialog throws, the edit is abandoned with the row left unchanged.
            DialogResult formResult;
            try
            {
                formResult = addForm.ShowDialog(this);
            }
            catch (Exception)
            {
                return;
            }

            if (formResult == DialogResult.OK)
            {
                // The snapshot row is only a value holder. It is never added to the table.
                DataRow tempItemRow = this.itemsDataSet.Tables["deliveryitems"].NewRow();
                for (int i = 0; i < tempItemRow.Table.Columns.Count; i++)
                {
                    tempItemRow[i] = itemToModify[i];
                }

                itemToModify["productid"] = addForm.SelectedProduct.id;
                itemToModify["productcode"] = addForm.SelectedProduct.code;
                itemToModify["producttype"] = addForm.SelectedProduct.type;
                itemToModify["productsubtype"] = addForm.SelectedProduct.subtype;
                itemToModify["productname"] = addForm.SelectedProduct.name;
                itemToModify["productengname"] = addForm.SelectedProduct.engname;
                itemToModify["productunit"] = addForm.SelectedProduct.unit;
                itemToModify["producttax"] = addForm.SelectedProduct.tax;
                itemToModify["producttaxname"] = addForm.SelectedProduct.taxname;
                itemToModify["productimportnum"] = addForm.SelectedProduct.importnum;
                itemToModify["productcodes_json"] = addForm.SelectedProduct.productcodes_json;
                itemToModify["productprice"] = addForm.SelectedProduct.price;
                itemToModify["productquantity"] = addForm.SelectedProduct.quantity;
                itemToModify["productdiscount"] = addForm.SelectedProduct.discount;

                if (Settings.Module.StockControl)
                {
                    itemToModify["productstocktype"] = addForm.SelectedProduct.stockType;
                    itemToModify["productfactorynums"] = addForm.SelectedProduct.factorynums;
                    if (addForm.SelectedProduct.factorynums == 0)
                    {
                        itemToModify["productfactorynum"] = "[]";
                    }
                    else
                    {
                        itemToModify["productfactorynum"] = JsonConvert.SerializeObject(addForm.SelectedProduct.factorynumArray);
                    }
                }
                else
                {
                    itemToModify["productstocktype"] = 0;
                    itemToModify["productfactorynums"] = 0;
                    itemToModify["productfactorynum"] = "[]";
                }

                if (addForm.SelectedProduct.comment.Length > 0)
                {
                    itemToModify["productcomment"] = addForm.SelectedProduct.comment;
                }
                else
                {
                    itemToModify["productcomment"] = DBNull.Value;
                }

                itemToModify["productgroup"] = addForm.SelectedProduct.group;
                itemToModify["product_kozv_szolg"] = addForm.SelectedProduct.kozv_szolg;
                itemToModify["product_eloleg_tipus"] = addForm.SelectedProduct.eloleg;
                itemToModify["product_nav_json"] = addForm.SelectedProduct.nav_json;

                // The line's derived prices are recalculated before the table totals, because
                // those totals are built from them.
                calculatePricesInDataSet(itemToModify, false);

                //ha a végösszeg nem megfelelő, visszarakja a régit
                if (!Document.calculatePrices(this.itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    // Putting back every column also restores the derived price columns, so the
                    // grid refresh below shows the old values.
                    for (int i = 0; i < tempItemRow.Table.Columns.Count; i++)
                    {
                        itemToModify[i] = tempItemRow[i];
                    }

                    MessageBox.Show("A számla végösszege meghaladta a program által megengedett maximumot, ezért a legutóbbi változások visszavonásra kerültek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // The grid is refreshed from the row after a successful edit and also after a
                // restore, so it always matches the table.
                itemsView.SelectedRows[0].Cells["pid"].Value = itemToModify["productid"];
                itemsView.SelectedRows[0].Cells["entryid"].Value = itemToModify["entryid"];
                itemsView.SelectedRows[0].Cells["importnum"].Value = itemToModify["productimportnum"];
                itemsView.SelectedRows[0].Cells["code"].Value = itemToModify["productcode"];
                itemsView.SelectedRows[0].Cells["name"].Value = itemToModify["productname"];
                itemsView.SelectedRows[0].Cells["engname"].Value = itemToModify["productengname"];
                itemsView.SelectedRows[0].Cells["group"].Value = itemToModify["productgroup"];
                itemsView.SelectedRows[0].Cells["quantity"].Value = Convert.ToDouble(itemToModify["productquantity"]);

                if (!((DataGridViewComboBoxCell)this.itemsView.SelectedRows[0].Cells["unit"]).Items.Contains(itemToModify["productunit"]))
                {
                    ((DataGridViewComboBoxCell)this.itemsView.SelectedRows[0].Cells["unit"]).Items.Add(itemToModify["productunit"]);
                }
                ((DataGridViewComboBoxCell)this.itemsView.SelectedRows[0].Cells["unit"]).Value = itemToModify["productunit"];

                itemsView.SelectedRows[0].Cells["price"].Value = Convert.ToDouble(itemToModify["productprice"]);
                itemsView.SelectedRows[0].Cells["taxprice"].Value = itemToModify["producttaxprice"];
                itemsView.SelectedRows[0].Cells["discount"].Value = Convert.ToDouble(itemToModify["productdiscount"]);
                itemsView.SelectedRows[0].Cells["value"].Value = Convert.ToDouble(itemToModify["productvalue"]);
                // On a foreign note the tax cell keeps its single export entry.
                if (!isForeign)
                {
                    DataGridViewComboBoxCell taxCell = (DataGridViewComboBoxCell)this.itemsView.SelectedRows[0].Cells["taxpercentage"];
                    // A tax name missing from the shared list is added to it, as for a new line.
                    if (!locked && !taxes.Exists(x => x.Name == itemToModify["producttaxname"].ToString()))
                    {
                        taxes.Add(new Tax(itemToModify["producttaxname"].ToString(), Convert.ToDouble(itemToModify["producttax"]), ""));
                        taxCell.DataSource = null;
                        taxCell.DataSource = taxes;
                        taxCell.DisplayMember = "Name";
                        taxCell.ValueMember = "Name";
                    }
                    taxCell.Value = itemToModify["producttaxname"];
                }
                itemsView.SelectedRows[0].Cells["taxvalue"].Value = Convert.ToDouble(itemToModify["producttaxvalue"]);
                itemsView.SelectedRows[0].Cells["subtotal"].Value = Convert.ToDouble(itemToModify["productsubtotal"]);
                if (Convert.ToInt32(itemToModify["productfactorynums"]) == 0)
                {
                    itemsView.SelectedRows[0].Cells["factorynum"].Value = "-";
                    itemsView.SelectedRows[0].Cells["quantity"].ReadOnly = (itemToModify["productunit"].ToString() == "-");
                }
                else
                {
                    itemsView.SelectedRows[0].Cells["factorynum"].Value = String.Join(", ", JsonConvert.DeserializeObject<string[]>(itemToModify["productfactorynum"].ToString()));
                    itemsView.SelectedRows[0].Cells["quantity"].ReadOnly = true;
                }

                //Legyen olyan nagy réteg mennyiség, hogy 999 milliárd forintos számlán is elférjen, de ne legyen kisebb max 1 fillérnél.
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999.000000 / (Convert.ToDouble(itemToModify["productsubtotal"]) / Convert.ToDouble(itemToModify["productquantity"]))));
                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Maximum;
               
                ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Maximum = Math.Abs(999999999.000000 * (1 + Convert.ToDouble(itemToModify["producttax"]) / 100));
                ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Minimum = -1 * ((NumericCell)itemsView.SelectedRows[0].Cells["taxprice"]).Maximum;

                ((NumericCell)itemsView.SelectedRows[0].Cells["quantity"]).Formatter = UnitFormatters.Get(itemToModify["productunit"].ToString());
                setDirty();

                DataGridViewRow row = itemsView.SelectedRows[0];

                // Sorting can move the edited row, so it is captured first and then focused again.
                this.itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));

                itemsView.Focus();
                itemsView.CurrentCell = row.Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Nothing is deleted while a cell is being edited. The table row is marked deleted rather
        /// than removed, and the totals are recalculated afterwards.
        /// </summary>
        private void deleteItem()
        {
            if (itemsView.IsCurrentCellInEditMode)
            {
                return;
            }
            if (itemsView.SelectedRows.Count > 0)
            {
                itemsDataSet.Tables["deliveryitems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value)[0].Delete();
                itemsView.Rows.Remove(itemsView.SelectedRows[0]);
                setDirty();
                Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox);
            }
        }

        /// <summary>
        /// Duplicates the selected line as a new entry. For a line with serial numbers, a new set
        /// of serials must be picked, because the same serials cannot be reused. Cancelling that
        /// picker abandons the copy before anything is added.
        /// </summary>
        private void copyItem()
        {
            if (itemsView.SelectedRows.Count > 0)
            {
                DataRow selectedItemRow = itemsDataSet.Tables["deliveryitems"].Select("entryid = " + itemsView.SelectedRows[0].Cells["entryid"].Value.ToString())[0];
                DataRow newItemRow = this.itemsDataSet.Tables["deliveryitems"].NewRow();

                newItemRow["productid"] = selectedItemRow["productid"];
                newItemRow["productcode"] = selectedItemRow["productcode"];
                newItemRow["producttype"] = selectedItemRow["producttype"];
                newItemRow["productsubtype"] = selectedItemRow["productsubtype"];
                newItemRow["productname"] = selectedItemRow["productname"];
                newItemRow["productengname"] = selectedItemRow["productengname"];
                newItemRow["productunit"] = selectedItemRow["productunit"];
                newItemRow["productprice"] = selectedItemRow["productprice"];
                newItemRow["producttax"] = selectedItemRow["producttax"];
                newItemRow["producttaxname"] = selectedItemRow["producttaxname"];
                newItemRow["productquantity"] = selectedItemRow["productquantity"];
                newItemRow["productdiscount"] = selectedItemRow["productdiscount"];
                newItemRow["productimportnum"] = selectedItemRow["productimportnum"];
                newItemRow["productcodes_json"] = selectedItemRow["productcodes_json"];
                newItemRow["productStockType"] = selectedItemRow["productStockType"];
                newItemRow["productfactorynums"] = selectedItemRow["productfactorynums"];

                if (Settings.Module.StockControl && Convert.ToInt32(selectedItemRow["productfactorynums"]) != 0)
                {
                    factoryNumsForm modifyFactoryNumsForm = new factoryNumsForm(Convert.ToInt32(selectedItemRow["productid"]), selectedItemRow["productname"].ToString(), true, 0);
                    if (modifyFactoryNumsForm.ShowDialog(this) == DialogResult.OK)
                    {
                        newItemRow["productfactorynum"] = JsonConvert.SerializeObject(modifyFactoryNumsForm.selectedFactorynum);
                        // The copy's quantity follows the number of picked serials.
                        newItemRow["productquantity"] = modifyFactoryNumsForm.selectedFactorynum.Length;
                        modifyFactoryNumsForm.Dispose();
                    }
                    else
                    {
                        modifyFactoryNumsForm.Dispose();
                        return;
                    }
                }
                else
                {
                    newItemRow["productfactorynum"] = "[]";
                }

                newItemRow["productcomment"] = selectedItemRow["productcomment"];
                newItemRow["productgroup"] = selectedItemRow["productgroup"];
                newItemRow["product_kozv_szolg"] = selectedItemRow["product_kozv_szolg"];
                newItemRow["product_eloleg_tipus"] = selectedItemRow["product_eloleg_tipus"];
                newItemRow["product_nav_json"] = selectedItemRow["product_nav_json"];

                this.itemsDataSet.Tables["deliveryitems"].Rows.Add(newItemRow);

                DataGridViewRow dgRow = addNewItem(newItemRow);

                // The same over-maximum rollback as in addItem.
                if (!Document.calculatePrices(this.itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox))
                {
                    MessageBox.Show("A legutóbb hozzáadott termékkel a számla végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.itemsDataSet.Tables["deliveryitems"].Rows.Remove(newItemRow);
                    this.itemsView.Rows.Remove(dgRow);
                    return;
                }

                setDirty();

                itemsView.Focus();
                itemsView.CurrentCell = dgRow.Cells["quantity"];
                itemsView.BeginEdit(true);
            }
        }

        private void addNewBtn_Click(object sender, EventArgs e)
        {
            // The form is reset on every open, so it uses the currency, rate and discount that are
            // current at the time.
            double rate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + currencyBox.SelectedValue + "'")[0]["value"]);
            if (addForm == null)
            {
                addForm = new AddItemForm(partnerDiscount, currencyBox.SelectedValue.ToString(), rate, DocumentTransactionType.Outgoing, false);
            }
            addForm.resetForm(partnerDiscount, currencyBox.SelectedValue.ToString(), rate);

            if (addForm.ShowDialog(this) == DialogResult.OK)
            {
                addItem(addForm.SelectedProduct);
            }
        }

        private void addBtn_ButtonClick(object sender, EventArgs e)
        {
            addSelectedProduct();
        }

        private void modifyBtn_Click(object sender, EventArgs e)
        {
            if (itemsView.SelectedRows.Count > 0)
            {
                modifyItem(int.Parse(itemsView.SelectedRows[0].Cells["pid"].Value.ToString()), int.Parse(itemsView.SelectedRows[0].Cells["entryid"].Value.ToString()));
            }
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            deleteItem();
        }

        private void copyBtn_Click(object sender, EventArgs e)
        {
            copyItem();
        }
    }
}
